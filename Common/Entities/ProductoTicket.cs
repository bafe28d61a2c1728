/*
 * Ticket line: product id and quantity as a double.
 */
namespace Common.Entities
{
    public class ProductoTicket
    {
        public long idProducto { get; set; }
        public double cantidad { get; set; }
    }
}
