/*
 * Invoice-portal record for one sale element: billing code, element id, status, consecutive, date
 * and branch, plus the portal invoice id as a string, CFDI status, series and comments.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class PortalFacturas
    {
        public string codigoFacturacion { get; set; }
        public long idElemento { get; set; }
        public EstatusVentas estatusElemento { get; set; }
        public string usuarioCreacion { get; set; }
        public int consecutivoElemento { get; set; }
        public DateTime fechaElemento { get; set; }
        public EstatusCfdi estatus { get; set; }
        public string idFacturaPortal { get; set; }
        public long idSucursal { get; set; }
        public string serie { get; set; }
        public string comentarios { get; set; }
    }
}
