/*
 * Plain row: a numeric id plus codigoInterno, descripcion and placas strings, with no logic.
 */
namespace Common.Catalogs
{
    public class CatalogoCamion
    {
        public long idCamion { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public string placas { get; set; }
    }
}
