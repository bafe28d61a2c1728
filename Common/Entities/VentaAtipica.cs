/*
 * Record of a motivo text with its usuario and fecha, tied to idElemento.
 */
using System;

namespace Common.Entities
{
    public class VentaAtipica
    {
        public long idVentaAtipica { get; set; }
        public long idElemento { get; set; }
        public string motivo { get; set; }
        public string usuario { get; set; }
        public DateTime fecha { get; set; }
    }
}
