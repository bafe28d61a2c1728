/*
 * Delivery event for a workshop order, found by idOrdenTaller, with comments, user and date.
 */
using System;

namespace Common.Entities
{
    public class OrdenTallerEntregado
    {
        public long idOrdenTallerEntregado { get; set; }
        public long idOrdenTaller { get; set; }
        public string comentarios { get; set; }
        public string usuario { get; set; }
        public DateTime fecha { get; set; }
    }
}
