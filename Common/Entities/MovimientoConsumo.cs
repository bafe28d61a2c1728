/*
 * Consumption movement for one concept code, linked to its parent consumption through idConsumo.
 * It keeps the starting, charged and final amounts, the week periods and dates it spans, its
 * status, and who created and last modified it and when.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class MovimientoConsumo
    {
        public long idMovimientoConsumo { get; set; }
        public long idConsumo { get; set; }
        public string codigoConcepto { get; set; }
        public string descripcion { get; set; }
        public double montoInicial { get; set; }
        public double montoCobrar { get; set; }
        public double montoFinal { get; set; }
        public PeriodoSemanas periodoInicial { get; set; }
        public PeriodoSemanas periodoFinal { get; set; }
        public DateTime fechaInicial { get; set; }
        public DateTime fechaFinal { get; set; }
        public EstatusMovimientoPrestamoAhorro estatus { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        /// <summary>
        /// Read-only and fixed at "6" for every instance; it has no setter, so nothing assigned
        /// from outside can change it.
        /// </summary>
        public string CODIGO_MODELO { get { return "6"; } }
    }
}
