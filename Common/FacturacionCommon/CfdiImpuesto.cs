/*
 * Catalog pair: string clave with a descripcion.
 */
namespace Common.FacturacionCommon
{
    public class CfdiImpuesto
    {
        public string clave { get; set; }
        public string descripcion { get; set; }
    }
}
