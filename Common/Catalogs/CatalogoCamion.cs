namespace Common.Catalogs
{
    public class CatalogoCamion
    {
    }
}
