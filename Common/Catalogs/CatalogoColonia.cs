namespace Common.Catalogs
{
    public class CatalogoColonia
    {
    }
}
