/*
 * Data-only row: a numeric id, nombreRazonSocial and rfc.
 */
namespace Common.Catalogs
{
    public class CatalogoDatosFiscales
    {
        public long idDatosFiscales { get; set; }
        public string nombreRazonSocial { get; set; }
        public string rfc { get; set; }
    }
}
