namespace Common.Entities
{
    public class CatalogoMovimientos
    {
    }
}
