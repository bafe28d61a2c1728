/*
 * Ties a TipoElemento and id to serie and folio strings and a timbrado flag.
 */
using Common.ValueObjects;

namespace Common.Objetos
{
    public class ElementoFacturaDTO
    {
        public TipoElemento elemento { get; set; }
        public long idElemento { get; set; }
        public string serie { get; set; }
        public string folio { get; set; }
        public bool timbrado { get; set; }
    }
}
