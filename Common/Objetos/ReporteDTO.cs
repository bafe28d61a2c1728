namespace Common.Objetos
{
    public class ReporteDTO
    {
    }
}
