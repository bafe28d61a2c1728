namespace Common.Entities
{
    public class ProductoPaquete
    {
    }
}
