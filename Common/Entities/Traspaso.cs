/*
 * Transfer of products from one branch to another by ids, with action, consecutive, order number,
 * FlujoPedido status, driver, printer name, print count and cancellation reason.
 */
using Common.ValueObjects;
using System.Collections.Generic;

namespace Common.Entities
{
    public class Traspaso
    {
        public AccionesTraspaso accion { get; set; }
        /// <summary>
        /// Exposed as IEnumerable but seeded with an empty List, so a new transfer enumerates to no
        /// lines.
        /// </summary>
        public IEnumerable<ProductoTraspaso> productosTraspaso { get; set; } = new List<ProductoTraspaso>();
        public long idTraspaso { get; set; }
        public string motivoCancelacion { get; set; }
        public int consecutivo { get; set; }
        public long idSucursalOrigen { get; set; }
        public long idSucursalDestino { get; set; }
        public long numeroOrden { get; set; }
        public FlujoPedido estatus { get; set; }
        public string chofer { get; set; }
        public string impresora { get; set; }
        public int numeroImpresion { get; set; }
    }
}
