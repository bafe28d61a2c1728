/*
 * Data-only row: clave, descripcion, a product id, a double cantidad, estatus as a string, and a
 * Sucursal reference that starts null.
 */
namespace Common.Entities
{
    public class Faltante
    {
        public long idFaltante { get; set; }
        public string clave { get; set; }
        public string descripcion { get; set; }
        public long idProducto { get; set; }
        public double cantidad { get; set; }
        public string estatus { get; set; }
        public Sucursal sucursal { get; set; }
    }
}
