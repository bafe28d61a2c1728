/*
 * Data-only pair of a numeric id and a description string.
 */
namespace Common.Catalogs
{
    public class CatalogoMunicipio
    {
        public long idMunicipio { get; set; }
        public string descripcion { get; set; }
    }
}
