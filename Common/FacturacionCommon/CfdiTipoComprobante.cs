/*
 * Catalog pair: string clave and its descripcion.
 */
namespace Common.FacturacionCommon
{
    public class CfdiTipoComprobante
    {
        public string clave { get; set; }
        public string descripcion { get; set; }
    }
}
