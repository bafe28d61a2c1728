/*
 * Data-only schedule row that ties a proveedor id and a branch id to a date.
 */
using System;

namespace Common.Entities
{
    public class CalendarioCompras
    {
        public long idCalendarioCompras { get; set; }
        public long idProveedor { get; set; }
        public long idSucursal { get; set; }
        public DateTime fecha { get; set; }
    }
}
