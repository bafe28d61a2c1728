namespace Common.Entities
{
    public class ProductoSucursal
    {
        public long idProducto { get; set; }
        public bool vieneDeActualizacionInternet { get; set; }
    }
}
