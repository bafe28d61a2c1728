/*
 * Same shape as ReporteDTO: start and end dates and a DataTable.
 */
using System;
using System.Data;

namespace Common.Objetos
{
    public class ReporteSqlDTO
    {
        public DateTime fechaInicio { get; set; }
        public DateTime fechaFin { get; set; }
        public DataTable datos { get; set; }
    }
}
