namespace Common.Catalogs
{
    public class CatalogoChofer
    {
    }
}
