/*
 * Minimal id-and-description row with no type-specific fields or logic.
 */
namespace Common.Catalogs
{
    public class CatalogoGenerico
    {
        public long id { get; set; }
        public string descripcion { get; set; }
    }
}
