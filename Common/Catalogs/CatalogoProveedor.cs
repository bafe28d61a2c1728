/*
 * Data-only row with two numeric ids and a nombre string.
 */
namespace Common.Catalogs
{
    public class CatalogoProveedor
    {
        public long idProveedor { get; set; }
        public long idProveedorProducto { get; set; }
        public string nombre { get; set; }
    }
}
