/*
 * Catalog pair: a string clave and its descripcion.
 */
namespace Common.FacturacionCommon
{
    public class CfdiExportacion
    {
        public string clave { get; set; }
        public string descripcion { get; set; }
    }
}
