/*
 * Catalog pair: clave string plus its descripcion.
 */
namespace Common.FacturacionCommon
{
    public class CfdiMotivoCancelacion
    {
        public string clave { get; set; }
        public string descripcion { get; set; }
    }
}
