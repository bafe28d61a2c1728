/*
 * Catalog pair: a clave with its descripcion.
 */
namespace Common.FacturacionCommon
{
    public class CfdiRegimen
    {
        public string clave { get; set; }
        public string descripcion { get; set; }
    }
}
