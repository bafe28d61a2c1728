namespace Common.Catalogs
{
    public class CatalogoInventarioSucursales
    {
    }
}
