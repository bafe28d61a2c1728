/*
 * Data-only record. Because productosAlmacen starts as an empty list and empleado as a new
 * Empleado, neither is null on a fresh instance; monto starts at 0 and fechaAdquisicion at
 * DateTime.MinValue.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class AdquisicionEmpleado
    {
        public long idAdquisicionEmpleado { get; set; }
        public System.Collections.Generic.List<ProductoAlmacen> productosAlmacen { get; set; } = new System.Collections.Generic.List<ProductoAlmacen>();
        public Empleado empleado { get; set; } = new Empleado();
        public EstatusAdquisicion estatus { get; set; }
        public string descripcion { get; set; }
        public double monto { get; set; }
        public DateTime fechaAdquisicion { get; set; }
    }
}
