namespace Common.Entities
{
    public class VentaAtipica
    {
    }
}
