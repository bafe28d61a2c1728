/*
 * Flat view of a product for sales display; codes and the sale price are kept as strings, and only
 * the stock count is numeric.
 */
using Domain.Models;

namespace Domain.Views
{
    /// <summary>
    /// Vista
    /// </summary>
    public class ProductoVenta
    {
        /// <summary>
        /// Propiedades
        /// </summary>
        public string idProducto { get; set; }
        public string codigoInterno { get; set; }
        public string codigoBarra { get; set; }
        public string descripcion { get; set; }
        public string precioVenta { get; set; }
        public int existencia { get; set; }
        public string productoReferencia { get; set; }
    }
}
