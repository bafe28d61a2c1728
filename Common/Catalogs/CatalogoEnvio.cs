namespace Common.Catalogs
{
    public class CatalogoEnvio
    {
    }
}
