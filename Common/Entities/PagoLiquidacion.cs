namespace Common.Entities
{
    public class PagoLiquidacion
    {
        public int idPagoLiquidacion { get; set; }
    }
}
