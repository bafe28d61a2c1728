/*
 * Remission line with product id, internal code, description, cantidad, cantidadVenta and precio;
 * productoReferencia can hold the full Producto, and ProductoEnvio derives from this class.
 */
namespace Common.Entities
{
    public class ProductoRemision
    {
        public long idIncidenciaCliente { get; set; }
        public long idProducto { get; set; }
        public string codigoInterno { get; set; }
        public double cantidad { get; set; }
        public double precio { get; set; }
        public string descripcion { get; set; }
        public double cantidadVenta { get; set; }
        public Producto productoReferencia { get; set; }
    }
}
