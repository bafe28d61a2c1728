/*
 * Bundle line tying a product and quantity to idPaquete, with a description.
 */
namespace Common.Entities
{
    public class ProductoPaquete
    {
        public long idProductoPaquete { get; set; }
        public long idPaquete { get; set; }
        public long idProducto { get; set; }
        public double cantidad { get; set; }
        public string descripcion { get; set; }
    }
}
