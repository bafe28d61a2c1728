/*
 * Line of a consumption, linking idConsumo to a product with quantity and price.
 */
namespace Common.Entities
{
    public class ProductoConsumo
    {
        public long idProductoConsumo { get; set; }
        public long idConsumo { get; set; }
        public long idProducto { get; set; }
        public double cantidad { get; set; }
        public double precio { get; set; }
    }
}
