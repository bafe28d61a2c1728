/*
 * Catalog row with clave and descripcion plus impuesto and factor, all strings.
 */
namespace Common.FacturacionCommon
{
    public class CfdiTasaCuota
    {
        public string clave { get; set; }
        public string descripcion { get; set; }
        public string impuesto { get; set; }
        public string factor { get; set; }
    }
}
