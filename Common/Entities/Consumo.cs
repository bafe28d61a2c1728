/*
 * Data-only record. Only movimientos is created on construction, so productos, empleado and
 * sucursal start null. Its dates start at DateTime.MinValue, monto and montoDescuento at 0, and
 * soloActualizarEstatus false.
 */
using Common.ValueObjects;
using System.Collections.Generic;
using System;

namespace Common.Entities
{
    public class Consumo
    {
        public long idConsumo { get; set; }
        public string codigoConcepto { get; set; }
        public EstatusPrestamo estatus { get; set; }
        public double monto { get; set; }
        public string usuarioCorte { get; set; }
        public Empleado empleado { get; set; }
        public DateTime fechaCreacion { get; set; }
        /// <summary>
        /// Left null, unlike movimientos, so check it before iterating.
        /// </summary>
        public List<ProductoConsumo> productos { get; set; }
        public Sucursal sucursal { get; set; }
        /// <summary>
        /// Initialized to an empty list, so adding a movimiento needs no null check.
        /// </summary>
        public List<MovimientoConsumo> movimientos { get; set; } = new List<MovimientoConsumo>();
        public string usuarioCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public string autoriza { get; set; }
        public string comentarios { get; set; }
        public DateTime fechaConsumo { get; set; }
        public DateTime fechaInicio { get; set; }
        public DateTime fechaFin { get; set; }
        public double montoDescuento { get; set; }
        public TipoDescuentoPrestamo tipoDescuento { get; set; }
        public PeriodoSemanas periodoSemanas { get; set; }
        public DateTime fechaModificacion { get; set; }
        public int consecutivo { get; set; }
        public bool soloActualizarEstatus { get; set; }
    }
}
