/*
 * Data holder with ids, an AccionesTraspaso action, an EstatusVentas status, print and
 * cancellation strings, and its UniformeTraspaso lines.
 */
using Common.ValueObjects;
using System.Collections.Generic;

namespace Common.Entities
{
    public class TraspasoUniforme
    {
        public long idTraspasoUniforme { get; set; }
        public long numeroOrden { get; set; }
        public long idSucursalDestino { get; set; }
        public AccionesTraspaso accion { get; set; }
        public EstatusVentas estatus { get; set; }
        public string chofer { get; set; }
        public int numeroImpresion { get; set; }
        public string impresora { get; set; }
        public string motivoCancelacion { get; set; }
        /// <summary>
        /// Starts as an empty list, so code can enumerate a new instance without a null check.
        /// </summary>
        public IEnumerable<UniformeTraspaso> productosTraspaso { get; set; } = new List<UniformeTraspaso>();
    }
}
