namespace Common.Entities
{
    public class PagoLiquidacion
    {
        public long idPagoLiquidacion { get; set; }
    }
}
