namespace Common.Catalogs
{
    public class CatalogoValidacionDomicilio
    {
    }
}
