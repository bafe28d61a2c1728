/*
 * Logistics report for workshop orders: date, driver, truck id and comments; OrdenTaller refers
 * back to it through idReporteLogisticaTaller.
 */
using System;

namespace Common.Entities
{
    public class ReporteLogisticaTaller
    {
        public long idReporteLogisticaTaller { get; set; }
        public DateTime fecha { get; set; }
        public string chofer { get; set; }
        public long idCamion { get; set; }
        public string comentarios { get; set; }
    }
}
