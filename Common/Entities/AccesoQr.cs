using Common.ValueObjects;

namespace Common.Entities
{
    public class AccesoQr
    {
        public long idRemision { get; set; }
        public long consecutivo { get; set; }
        public int numeroViaje { get; set; }
        public int idSucursal { get; set; }
        public string usuarioCreacion { get; set; }
        public string usuarioModificacion { get; set; }
        public FlujoPedido estatus { get; set; }
    }
}
