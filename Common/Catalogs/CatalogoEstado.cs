namespace Common.Catalogs
{
    public class CatalogoEstado
    {
    }
}
