namespace Common.Catalogs
{
    public class CatalogoRequisicion
    {
    }
}
