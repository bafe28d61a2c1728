namespace Common.Objetos
{
    public class MovimientoContrarioDTO
    {
    }
}
