namespace Common.Catalogs
{
    public class CatalogoProducto
    {
    }
}
