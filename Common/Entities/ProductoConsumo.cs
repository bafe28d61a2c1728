namespace Common.Entities
{
    public class ProductoConsumo
    {
        public long idProducto { get; set; }
        public double cantidad { get; set; }
    }
}
