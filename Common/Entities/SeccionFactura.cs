/*
 * Invoice section for one element of a TipoElemento, with consolidated element id, series, folio
 * and payment form as text, a decimal amount and a product list started empty.
 */
using System.Collections.Generic;
using Common.ValueObjects;

namespace Common.Entities
{
    public class SeccionFactura
    {
        public long idSeccionFactura { get; set; }
        public TipoElemento elemento { get; set; }
        public long idElemento { get; set; }
        public long idElementoConsolidado { get; set; }
        public string serie { get; set; }
        public string folio { get; set; }
        public string formaPago { get; set; }
        public decimal monto { get; set; }
        public List<ProductoSeccionFactura> productos { get; set; } = new List<ProductoSeccionFactura>();
    }
}
