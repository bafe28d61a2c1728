using Common.Entities;

namespace Common.FacturacionCommon
{
    public class CfdiCodigoPostal
    {
        public long idCodigoPostal { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
