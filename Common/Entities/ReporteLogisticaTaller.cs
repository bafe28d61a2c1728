namespace Common.Entities
{
    public class ReporteLogisticaTaller
    {
    }
}
