namespace Common.Entities
{
    public class CatalogoAdquisicion
    {
    }
}
