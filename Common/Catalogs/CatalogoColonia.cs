/*
 * Data-only pair of a numeric id and a description string.
 */
namespace Common.Catalogs
{
    public class CatalogoColonia
    {
        public long idColonia { get; set; }
        public string descripcion { get; set; }
    }
}
