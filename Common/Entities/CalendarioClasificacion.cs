/*
 * Data-only schedule row: a branch id, an execution date, a usuario and an OpcionesReporte value.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class CalendarioClasificacion
    {
        public long idCalendarioClasificacion { get; set; }
        public long idSucursal { get; set; }
        public DateTime fechaEjecucion { get; set; }
        public string usuario { get; set; }
        public OpcionesReporte opcion { get; set; }
    }
}
