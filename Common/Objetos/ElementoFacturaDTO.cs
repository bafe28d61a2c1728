namespace Common.Objetos
{
    public class ElementoFacturaDTO
    {
    }
}
