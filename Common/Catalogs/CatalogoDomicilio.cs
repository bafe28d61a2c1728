/*
 * Data-only pair of a numeric id and a description string.
 */
namespace Common.Catalogs
{
    public class CatalogoDomicilio
    {
        public long idDomicilio { get; set; }
        public string descripcion { get; set; }
    }
}
