/*
 * Unit row with a unidad string, a numeric idUnidad and a descripcion.
 */
namespace Common.FacturacionCommon
{
    public class CfdiUnidad
    {
        public string unidad { get; set; }
        public long idUnidad { get; set; }
        public string descripcion { get; set; }
    }
}
