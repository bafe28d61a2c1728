/*
 * Single movement on a credit balance keyed by idSaldoFavor, with kind, amount, reference and
 * creation audit; movimientoSucursal is created at construction, so it is non-null on a new
 * instance.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class MovimientosSaldoFavor
    {
        public long idSaldoFavor { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
        public long idMovimientoSaldoFavor { get; set; }
        public TipoMovimientoFinanciero tipo { get; set; }
        public double monto { get; set; }
        public string referencia { get; set; }
        public DateTime fechaCreacion { get; set; }
        public string usuarioCreacion { get; set; }
    }
}
