using Common.Entities;

namespace Common.FacturacionCommon
{
    public class CfdiCodigoPostal
    {
        public int idCodigoPostal { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
