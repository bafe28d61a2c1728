namespace Common.Entities
{
    public class ProductoSucursal
    {
        public int idProducto { get; set; }
        public bool vieneDeActualizacionInternet { get; set; }
    }
}
