namespace Common.Catalogs
{
    public class CatalogoDomicilio
    {
    }
}
