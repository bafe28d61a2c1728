namespace Common.Catalogs
{
    public class CatalogoTipoRemision
    {
    }
}
