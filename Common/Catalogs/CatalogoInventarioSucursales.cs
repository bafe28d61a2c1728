/*
 * Data-only row pairing a product with a branch and its existencia. Because precio is a nullable
 * double, a missing price stays null rather than becoming zero.
 */
namespace Common.Catalogs
{
    public class CatalogoInventarioSucursales
    {
        public long idProducto { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public long idSucursal { get; set; }
        public string sucursal { get; set; }
        public double existencia { get; set; }
        public double? precio { get; set; }
    }
}
