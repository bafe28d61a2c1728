namespace Common.Entities
{
    public class SegmentoCliente
    {
    }
}
