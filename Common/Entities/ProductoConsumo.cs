namespace Common.Entities
{
    public class ProductoConsumo
    {
    }
}
