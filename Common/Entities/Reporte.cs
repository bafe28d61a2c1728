/*
 * Report request: a query string with a date range.
 */
using System;

namespace Common.Entities
{
    public class Reporte
    {
        public string consulta { get; set; }
        public DateTime fechaInicio { get; set; }
        public DateTime fechaFin { get; set; }
    }
}
