namespace Common.Catalogs
{
    public class CatalogoMunicipio
    {
    }
}
