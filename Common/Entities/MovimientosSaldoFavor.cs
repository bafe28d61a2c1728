namespace Common.Entities
{
    public class MovimientosSaldoFavor
    {
        public MovimientoSucursal movimientoSucursal { get; set; }
        public long idMovimientoSaldoFavor { get; set; }
    }
}
