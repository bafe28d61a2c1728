/*
 * Order line tying a product to idOrden with requested and surtida quantities and a purchase
 * price.
 */
namespace Common.Entities
{
    public class ProductoOrden
    {
        public long idProductoOrden { get; set; }
        public long idOrden { get; set; }
        public long idProducto { get; set; }
        public double cantidad { get; set; }
        public double cantidadSurtida { get; set; }
        public double precioCompraOrden { get; set; }
    }
}
