/*
 * Timestamped message string attached to a comprobante through idComprobante.
 */
using System;

namespace Common.FacturacionCommon
{
    public class CfdiMensajes
    {
        public long idComprobante { get; set; }
        public string mensaje { get; set; }
        public DateTime fecha { get; set; }
    }
}
