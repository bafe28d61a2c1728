/*
 * Same shape as ElementoFacturaDTO, but with an existe flag instead of timbrado.
 */
using Common.ValueObjects;

namespace Common.Objetos
{
    public class FacturaElementoDTO
    {
        public TipoElemento elemento { get; set; }
        public long idElemento { get; set; }
        public bool existe { get; set; }
        public string serie { get; set; }
        public string folio { get; set; }
    }
}
