namespace Common.Entities
{
    public class ProductoTicket
    {
    }
}
