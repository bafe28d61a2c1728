/*
 * Promotion with consecutive, description, base product id held as a long in productoBase, line,
 * price, validity window from fechaInicio to fechaFin and an active flag; its movement record is
 * created at construction.
 */
using System;

namespace Common.Entities
{
    public class Promocion
    {
        public long idPromocion { get; set; }
        public int consecutivo { get; set; }
        public string descripcion { get; set; }
        public long productoBase { get; set; }
        public long idLinea { get; set; }
        public double precio { get; set; }
        public DateTime fechaInicio { get; set; }
        public DateTime fechaFin { get; set; }
        public bool activo { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
    }
}
