/*
 * Completion event for a workshop order, found by idOrdenTaller, with comments, user and date.
 */
using System;

namespace Common.Entities
{
    public class OrdenTallerFinalizado
    {
        public long idOrdenTallerFinalizado { get; set; }
        public long idOrdenTaller { get; set; }
        public string comentarios { get; set; }
        public string usuario { get; set; }
        public DateTime fecha { get; set; }
    }
}
