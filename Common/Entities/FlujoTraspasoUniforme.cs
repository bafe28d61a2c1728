using System.Collections.Generic;
using Common.ValueObjects;

namespace Common.Entities
{
    public class FlujoTraspasoUniforme
    {
        public long idTraspasoUniforme { get; set; }
        public string motivoCancelacion { get; set; }
        public FlujoPedido estatus { get; set; }
        public List<ProductoEnvio> productosViaje { get; set; }
    }
}
