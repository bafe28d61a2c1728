/*
 * Catalog pair: a clave string and a descripcion string.
 */
namespace Common.FacturacionCommon
{
    public class CfdiMetodoPago
    {
        public string clave { get; set; }
        public string descripcion { get; set; }
    }
}
