/*
 * Product bundle with code, description and price; its movement record and ProductoPaquete list
 * are created at construction, so neither starts null.
 */
using System.Collections.Generic;

namespace Common.Entities
{
    public class Paquete
    {
        public long idPaquete { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }
        public double precio { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
        public List<ProductoPaquete> productos { get; set; } = new List<ProductoPaquete>();
    }
}
