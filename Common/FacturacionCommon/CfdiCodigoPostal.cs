/*
 * Postal code catalog row with clave and descripcion; each new instance gets its own
 * MovimientoSucursal rather than null.
 */
using Common.Entities;

namespace Common.FacturacionCommon
{
    public class CfdiCodigoPostal
    {
        public long idCodigoPostal { get; set; }
        public string codigoPostal { get; set; }
        public string clave { get; set; }
        public string descripcion { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
    }
}
