/*
 * Catalog pair of a clave string and its descripcion.
 */
namespace Common.FacturacionCommon
{
    public class CfdiFormaPago
    {
        public string clave { get; set; }
        public string descripcion { get; set; }
    }
}
