namespace Common.Entities
{
    public class SeccionFactura
    {
    }
}
