using System.Collections.Generic;

namespace Common.Entities
{
    public class SaldoFavor
    {
        public long idSaldoFavor { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public List<MovimientosSaldoFavor> movimientos { get; set; }
    }
}
