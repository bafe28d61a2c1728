/*
 * Data-only row: a double monto with motivo, usuario and fecha. It is tied to an element by an
 * Elemento value, an id and a consecutivo.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class Despago
    {
        public long idDespago { get; set; }
        public long idElemento { get; set; }
        public Elemento elemento { get; set; }
        public int consecutivoElemento { get; set; }
        public double monto { get; set; }
        public string motivo { get; set; }
        public string usuario { get; set; }
        public DateTime fecha { get; set; }
    }
}
