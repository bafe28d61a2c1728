/*
 * Data-only product row that carries both the sale price and the purchase price as doubles, with
 * no logic.
 */
namespace Common.Catalogs
{
    public class CatalogoProducto
    {
        public long idProducto { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public double precioVenta { get; set; }
        public double precioCompra { get; set; }
    }
}
