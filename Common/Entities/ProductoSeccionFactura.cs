/*
 * Product line inside the invoice section idSeccionFactura, carrying code and description
 * alongside quantity and price.
 */
namespace Common.Entities
{
    public class ProductoSeccionFactura
    {
        public long idProductoSeccionFactura { get; set; }
        public long idSeccionFactura { get; set; }
        public long idProducto { get; set; }
        public string codigoProducto { get; set; }
        public string descripcion { get; set; }
        public double cantidad { get; set; }
        public double precio { get; set; }
    }
}
