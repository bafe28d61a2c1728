using Common.ValueObjects;
using System.Collections.Generic;

namespace Common.Entities
{
    public class TraspasoUniforme
    {
        public AccionesTraspaso accion { get; set; }
        public IEnumerable<UniformeTraspaso> productosTraspaso { get; set; }
        public long idTraspasoUniforme { get; set; }
        public string motivoCancelacion { get; set; }
    }
}
