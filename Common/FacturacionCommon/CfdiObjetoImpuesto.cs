/*
 * Catalog pair of string clave and string descripcion.
 */
namespace Common.FacturacionCommon
{
    public class CfdiObjetoImpuesto
    {
        public string clave { get; set; }
        public string descripcion { get; set; }
    }
}
