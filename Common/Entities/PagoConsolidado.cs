namespace Common.Entities
{
    public class PagoConsolidado
    {
    }
}
