using Common.ValueObjects;

namespace Common.Objetos
{
    public class RemisionDTO
    {
        public long consecutivo { get; set; }
        public bool soloLectura { get; set; }
        public bool soloRemision { get; set; }
        public long idRemision { get; set; }
        public int numeroCotizacion { get; set; }
        public string tipoRemision { get; set; }
        public FlujoPedido estatus { get; set; }
        public bool vieneDeRehabilitar { get; set; }
    }
}
