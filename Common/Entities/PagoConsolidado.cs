/*
 * Payment amount against an Elemento, kept as both value and idElemento, plus that element's
 * consecutive.
 */
using Common.ValueObjects;

namespace Common.Entities
{
    public class PagoConsolidado
    {
        public long idPagoConsolidado { get; set; }
        public long idElemento { get; set; }
        public Elemento elemento { get; set; }
        public int consecutivoElemento { get; set; }
        public double monto { get; set; }
    }
}
