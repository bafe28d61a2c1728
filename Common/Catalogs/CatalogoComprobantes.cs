/*
 * Data-only row. Because total is a decimal, sums stay exact in base ten; estatus is a plain int,
 * not an enum.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoComprobantes
    {
        public long idComprobante { get; set; }
        public string serie { get; set; }
        public string folio { get; set; }
        public string uuid { get; set; }
        public DateTime fecha { get; set; }
        public decimal total { get; set; }
        public int estatus { get; set; }
    }
}
