using Common.ValueObjects;
using System.Collections.Generic;

namespace Common.Entities
{
    public class FlujoRemision
    {
        public long idRemision { get; set; }
        public string motivoCancelacion { get; set; }
        public FlujoPedido estatus { get; set; }
        public List<ProductoEnvio> productosViaje { get; set; }
        public long idSucursalFrente { get; set; }
        public int numeroViaje { get; set; }
    }
}
