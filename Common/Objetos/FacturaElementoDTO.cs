namespace Common.Objetos
{
    public class FacturaElementoDTO
    {
    }
}
