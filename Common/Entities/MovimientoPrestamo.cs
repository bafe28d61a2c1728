/*
 * Scheduled charge against the loan in idPrestamo: amount to collect, date range, status and
 * modification audit.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class MovimientoPrestamo
    {
        public long idMovimientoPrestamo { get; set; }
        public long idPrestamo { get; set; }
        public string descripcion { get; set; }
        public double montoCobrar { get; set; }
        public DateTime fechaInicial { get; set; }
        public DateTime fechaFinal { get; set; }
        public EstatusMovimientoPrestamoAhorro estatus { get; set; }
        public string usuarioModificacion { get; set; }
        public DateTime fechaModificacion { get; set; }
        /// <summary>
        /// Get-only constant returned the same for every instance; it cannot be assigned.
        /// </summary>
        public string CODIGO_MODELO { get { return "7"; } }
    }
}
