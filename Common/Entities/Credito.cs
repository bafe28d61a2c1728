/*
 * Data-only record. Only pagos is created on construction, so cliente, movimientos,
 * creditosProcesar and movimientoSucursal start null.
 */
using System;
using System.Collections.Generic;

namespace Common.Entities
{
    public class Credito
    {
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        public string usuarioModificacion { get; set; }
        public Cliente cliente { get; set; }
        public double creditoActual { get; set; }
        public List<MovimientosCredito> movimientos { get; set; }
        public long idCredito { get; set; }
        public List<long> creditosProcesar { get; set; }
        public List<Pago> pagos { get; set; } = new List<Pago>();
        public MovimientoSucursal movimientoSucursal { get; set; }
        /// <summary>
        /// Constant "2"; Ahorro, DiaExtra and Empleado return "1", "3" and "4".
        /// </summary>
        public string CODIGO_MODELO { get { return "2"; } }
    }
}
