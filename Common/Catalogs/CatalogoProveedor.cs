namespace Common.Catalogs
{
    public class CatalogoProveedor
    {
    }
}
