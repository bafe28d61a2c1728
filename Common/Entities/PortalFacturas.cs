using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class PortalFacturas
    {
        public string codigoFacturacion { get; set; }
        public long idElemento { get; set; }
        public bool estatusElemento { get; set; }
        public string usuarioCreacion { get; set; }
        public long consecutivoElemento { get; set; }
        public DateTime fechaElemento { get; set; }
        public FlujoPedido estatus { get; set; }
        public string idFacturaPortal { get; set; }
    }
}
