/*
 * Data-only row keyed by idEnvio that links to a remision id and two branch ids. Its estatus and
 * tipo use the FlujoPedido and TipoEnvio value types.
 */
using Common.ValueObjects;
using System;

namespace Common.Catalogs
{
    public class CatalogoEnvio
    {
        public long idEnvio { get; set; }
        public long idRemision { get; set; }
        public int consecutivo { get; set; }
        public long idSucursalOrigen { get; set; }
        public long idSucursalDestino { get; set; }
        public FlujoPedido estatus { get; set; }
        public TipoEnvio tipo { get; set; }
        public int numeroViaje { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
