using System.Collections.Generic;

namespace Common.Entities
{
    public class SaldoFavor
    {
        public int idSaldoFavor { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public IEnumerable<object> movimientos { get; set; }
    }
}
