namespace Common.Entities
{
    public class ProveedorProducto
    {
        public long idProveedorProducto { get; set; }
        public long idProveedor { get; set; }
        public long idProducto { get; set; }
        public long idSucursal { get; set; }
        public string CODIGO_MODELO { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
