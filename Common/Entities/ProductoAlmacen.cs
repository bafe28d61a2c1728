/*
 * Minimal pair of product id and stock quantity held as a double.
 */
namespace Common.Entities
{
    public class ProductoAlmacen
    {
        public long idProducto { get; set; }
        public double cantidad { get; set; }
    }
}
