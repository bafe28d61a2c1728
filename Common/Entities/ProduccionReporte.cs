namespace Common.Entities
{
    public class ProduccionReporte
    {
    }
}
