namespace Common.Entities
{
    public class DetalleIngreso
    {
    }
}
