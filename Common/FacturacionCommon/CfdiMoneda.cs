/*
 * Catalog pair holding a clave and its descripcion text.
 */
namespace Common.FacturacionCommon
{
    public class CfdiMoneda
    {
        public string clave { get; set; }
        public string descripcion { get; set; }
    }
}
