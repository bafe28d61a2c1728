namespace Common.Catalogs
{
    public class CatalogoComprobantes
    {
    }
}
