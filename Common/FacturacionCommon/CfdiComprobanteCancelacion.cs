/*
 * Cancellation entry tied to idComprobante, holding motivo, folioSustitucion, the usuario and the
 * fecha.
 */
using System;

namespace Common.FacturacionCommon
{
    public class CfdiComprobanteCancelacion
    {
        public long idComprobanteCancelacion { get; set; }
        public long idComprobante { get; set; }
        public string motivo { get; set; }
        public string folioSustitucion { get; set; }
        public string usuario { get; set; }
        public DateTime fecha { get; set; }
    }
}
