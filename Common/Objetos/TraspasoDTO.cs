namespace Common.Objetos
{
    public class TraspasoDTO
    {
    }
}
