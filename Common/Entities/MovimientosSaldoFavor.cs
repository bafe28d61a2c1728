namespace Common.Entities
{
    public class MovimientosSaldoFavor
    {
        public long idSaldoFavor { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public long idMovimientoSaldoFavor { get; set; }
    }
}
