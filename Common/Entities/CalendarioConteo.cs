/*
 * Data-only row: a branch id, a date, a description and a realizado flag that starts false.
 */
using System;

namespace Common.Entities
{
    public class CalendarioConteo
    {
        public long idCalendarioConteo { get; set; }
        public long idSucursal { get; set; }
        public DateTime fecha { get; set; }
        public string descripcion { get; set; }
        public bool realizado { get; set; }
    }
}
