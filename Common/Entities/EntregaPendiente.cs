/*
 * Data-only row: a double cantidad of a product for a remision, with a fecha and an entregado flag
 * that starts false.
 */
using System;

namespace Common.Entities
{
    public class EntregaPendiente
    {
        public long idEntregaPendiente { get; set; }
        public long idProducto { get; set; }
        public long idRemision { get; set; }
        public double cantidad { get; set; }
        public bool entregado { get; set; }
        public DateTime fecha { get; set; }
    }
}
