/*
 * Supplier-product link at a branch by ids, with a movement record created at construction and a
 * get-only model code string.
 */
namespace Common.Entities
{
    public class ProveedorProducto
    {
        public long idProveedorProducto { get; set; }
        public long idProveedor { get; set; }
        public long idProducto { get; set; }
        public long idSucursal { get; set; }
        public string CODIGO_MODELO { get { return "10"; } }
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
    }
}
