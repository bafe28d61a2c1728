/*
 * Settlement payment tied to an invoice by the folioFactura text, with amount, payment date and
 * creating user.
 */
using System;

namespace Common.Entities
{
    public class PagoLiquidacion
    {
        public long idPagoLiquidacion { get; set; }
        public string folioFactura { get; set; }
        public double monto { get; set; }
        public DateTime fechaPago { get; set; }
        public string usuarioCreacion { get; set; }
    }
}
