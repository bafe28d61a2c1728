namespace Common.Entities
{
    public class EncuestaElemento
    {
    }
}
