using Common.ValueObjects;
using System.Collections.Generic;

namespace Common.Entities
{
    public class Traspaso
    {
        public AccionesTraspaso accion { get; set; }
        public IEnumerable<ProductoTraspaso> productosTraspaso { get; set; }
        public long idTraspaso { get; set; }
        public string motivoCancelacion { get; set; }
    }
}
