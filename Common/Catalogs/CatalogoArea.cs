namespace Common.Catalogs
{
    public class CatalogoArea
    {
    }
}
