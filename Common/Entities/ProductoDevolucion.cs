/*
 * Line of a return: idDevolucion, product id and quantity as a double.
 */
namespace Common.Entities
{
    public class ProductoDevolucion
    {
        public long idProductoDevolucion { get; set; }
        public long idDevolucion { get; set; }
        public long idProducto { get; set; }
        public double cantidad { get; set; }
    }
}
