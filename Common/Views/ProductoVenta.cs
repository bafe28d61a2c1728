/*
 * Display row whose fields are all strings, idProducto and precioVenta included, except the int
 * cuantasPromociones.
 */
namespace Common.Views
{
    public class ProductoVenta
    {
        public string idProducto { get; set; }
        public int cuantasPromociones { get; set; }
        public string codigoInterno { get; set; }
        public string codigoBarra { get; set; }
        public string descripcion { get; set; }
        public string precioVenta { get; set; }
    }
}
