/*
 * Catalog pair of a clave and its descripcion.
 */
namespace Common.FacturacionCommon
{
    public class CfdiUso
    {
        public string clave { get; set; }
        public string descripcion { get; set; }
    }
}
