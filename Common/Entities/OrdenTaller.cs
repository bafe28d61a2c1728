/*
 * Workshop order with description, date, a quick flag, status and a link to its logistics report
 * through idReporteLogisticaTaller.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class OrdenTaller
    {
        public long idOrdenTaller { get; set; }
        public string descripcion { get; set; }
        public DateTime fecha { get; set; }
        public bool esRapido { get; set; }
        public EstatusOrdenTaller estatus { get; set; }
        public long idReporteLogisticaTaller { get; set; }
    }
}
