/*
 * Catalog pair holding a clave and a descripcion.
 */
namespace Common.FacturacionCommon
{
    public class CfdiTipoFactor
    {
        public string clave { get; set; }
        public string descripcion { get; set; }
    }
}
