namespace Common.Catalogs
{
    public class CatalogoCliente
    {
    }
}
