/*
 * Flattened transfer row with consecutive, origin and destination branch ids, creation date and
 * status as a plain int.
 */
using System;

namespace Common.Entities
{
    public class TraspasoSucursal
    {
        public long idTraspaso { get; set; }
        public int consecutivo { get; set; }
        public long idSucursalOrigen { get; set; }
        public long idSucursalDestino { get; set; }
        public int estatus { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
