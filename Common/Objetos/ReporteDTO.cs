/*
 * Date range plus a DataTable of data, which starts null.
 */
using System;
using System.Data;

namespace Common.Objetos
{
    public class ReporteDTO
    {
        public DateTime fechaInicio { get; set; }
        public DateTime fechaFin { get; set; }
        public DataTable datos { get; set; }
    }
}
