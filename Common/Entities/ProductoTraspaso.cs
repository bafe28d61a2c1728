namespace Common.Entities
{
    public class ProductoTraspaso
    {
    }
}
