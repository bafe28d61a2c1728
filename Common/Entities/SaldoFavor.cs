/*
 * Client credit balance with its current amount, creation audit and a list of
 * MovimientosSaldoFavor entries; the movement record and that list are created at construction.
 */
using System;
using System.Collections.Generic;

namespace Common.Entities
{
    public class SaldoFavor
    {
        public long idSaldoFavor { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
        public List<MovimientosSaldoFavor> movimientos { get; set; } = new List<MovimientosSaldoFavor>();
        public long idCliente { get; set; }
        public double saldoActual { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
    }
}
