/*
 * Transfer line: product id and quantity as a double.
 */
namespace Common.Entities
{
    public class ProductoTraspaso
    {
        public long idProducto { get; set; }
        public double cantidad { get; set; }
    }
}
