namespace Common.Catalogs
{
    public class CatalogoGenerico
    {
    }
}
