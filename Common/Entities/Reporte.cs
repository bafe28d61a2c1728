namespace Common.Entities
{
    public class Reporte
    {
    }
}
