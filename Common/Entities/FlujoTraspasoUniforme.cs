/*
 * Same shape as FlujoTraspaso but keyed by idTraspasoUniforme; productosViaje has no initializer,
 * so it stays null until a caller assigns a list.
 */
using Common.ValueObjects;
using System.Collections.Generic;

namespace Common.Entities
{
    public class FlujoTraspasoUniforme
    {
        public long idFlujoTraspasoUniforme { get; set; }
        public long idTraspasoUniforme { get; set; }
        public int numeroViaje { get; set; }
        public FlujoPedido estatus { get; set; }
        public bool esFaltante { get; set; }
        public string motivoCancelacion { get; set; }
        public List<ProductoEnvio> productosViaje { get; set; }
    }
}
