/*
 * Plain property bag for one numbered trip of a transfer, with its status, shortage flag,
 * cancellation text and the ProductoEnvio lines carried.
 */
using Common.ValueObjects;
using System.Collections.Generic;

namespace Common.Entities
{
    public class FlujoTraspaso
    {
        public long idTraspaso { get; set; }
        public string motivoCancelacion { get; set; }
        public FlujoPedido estatus { get; set; }
        public List<ProductoEnvio> productosViaje { get; set; }
        public long idFlujoTraspaso { get; set; }
        public int numeroViaje { get; set; }
        public bool esFaltante { get; set; }
    }
}
