/*
 * One income detail line: an amount paid on a date with a payment method id, tied to an element by
 * id and consecutive number.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class DetalleIngreso
    {
        public Elemento elemento { get; set; }
        public long idElemento { get; set; }
        public int consecutivoElemento { get; set; }
        public long idFormaPago { get; set; }
        public double monto { get; set; }
        public DateTime fecha { get; set; }
    }
}
