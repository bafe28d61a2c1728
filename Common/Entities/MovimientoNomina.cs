/*
 * One payroll movement line: concept code and description, amount, date, reference and week
 * period, linked to a Nomina and an Empleado and to a model through codigoModelo and idModelo.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class MovimientoNomina
    {
        public long idMovimientoNomina { get; set; }
        /// <summary>
        /// Both nomina and empleado are created at construction, so a fresh instance has non-null
        /// nested objects whose ids are zero until set.
        /// </summary>
        public Nomina nomina { get; set; } = new Nomina();
        public Empleado empleado { get; set; } = new Empleado();
        public string codigoConcepto { get; set; }
        public string descripcionConcepto { get; set; }
        public DateTime fechaMovimiento { get; set; }
        public double monto { get; set; }
        public string referencia { get; set; }
        public PeriodoSemanas periodoSemanas { get; set; }
        public string comentarios { get; set; }
        public int codigoModelo { get; set; }
        public long idModelo { get; set; }
        public TipoMovimientoFinanciero modo { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
    }
}
