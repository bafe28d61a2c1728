namespace Common.Entities
{
    public class ProductoSeccionFactura
    {
    }
}
