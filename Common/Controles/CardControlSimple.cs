/*
 * Data-only card holding an element id, a TipoElemento, a numeroViaje and a titulo string.
 */
using Common.ValueObjects;

namespace Common.Controles
{
    public class CardControlSimple
    {
        public long idElemento { get; set; }
        public TipoElemento tipoElemento { get; set; }
        public int numeroViaje { get; set; }
        public string titulo { get; set; }
    }
}
