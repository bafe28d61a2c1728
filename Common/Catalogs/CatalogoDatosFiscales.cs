namespace Common.Catalogs
{
    public class CatalogoDatosFiscales
    {
    }
}
