/*
 * Production run of one product by idProducto: consecutive, quantity, user, date and an
 * EstatusOrden status.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class Produccion
    {
        public long idProduccion { get; set; }
        public int consecutivo { get; set; }
        public long idProducto { get; set; }
        public double cantidad { get; set; }
        public string usuario { get; set; }
        public DateTime fecha { get; set; }
        public EstatusOrden estatus { get; set; }
    }
}
