namespace Common.Views
{
    public class ProductoVenta
    {
        public string idProducto { get; set; }
        public int cuantasPromociones { get; set; }
    }
}
