/*
 * Invoice header with emitter id, serie and int folio, uuid, source element kind and id, status,
 * payment form, decimal total and date; its ComprobanteConcepto40 lines start as an empty list.
 */
using System;
using System.Collections.Generic;
using Common.ValueObjects;

namespace Common.Facturacion40
{
    public class Comprobante40
    {
        public long idComprobante { get; set; }
        public long idEmisor { get; set; }
        public string serie { get; set; }
        public int folio { get; set; }
        public string uuid { get; set; }
        public TipoElemento tipoElemento { get; set; }
        public long idElemento { get; set; }
        public EstatusCfdi estatus { get; set; }
        public string formaPago { get; set; }
        public decimal total { get; set; }
        public DateTime fecha { get; set; }
        public List<ComprobanteConcepto40> conceptos { get; set; } = new List<ComprobanteConcepto40>();
    }
}
