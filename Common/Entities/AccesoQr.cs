/*
 * Data-only record of a code string tied to a remision id, consecutivo, numeroViaje and branch. It
 * also holds creation and modification users and an EstatusQr value.
 */
using Common.ValueObjects;

namespace Common.Entities
{
    public class AccesoQr
    {
        public long idAccesoQr { get; set; }
        public string codigo { get; set; }
        public long idRemision { get; set; }
        public int consecutivo { get; set; }
        public int numeroViaje { get; set; }
        public long idSucursal { get; set; }
        public string usuarioCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public EstatusQr estatus { get; set; }
    }
}
