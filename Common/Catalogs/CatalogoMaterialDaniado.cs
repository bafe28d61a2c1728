namespace Common.Catalogs
{
    public class CatalogoMaterialDaniado
    {
    }
}
