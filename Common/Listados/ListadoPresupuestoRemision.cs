/*
 * List row holding a remission id, consecutive number, creation date, double total and
 * EstatusVentas status.
 */
using Common.ValueObjects;
using System;

namespace Common.Listados
{
    public class ListadoPresupuestoRemision
    {
        public long idRemision { get; set; }
        public int consecutivo { get; set; }
        public DateTime fechaCreacion { get; set; }
        public double total { get; set; }
        public EstatusVentas estatus { get; set; }
    }
}
