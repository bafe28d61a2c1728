/*
 * Order header with type, branch, consecutive, surtida and cancelada flags, and its ProductoOrden
 * lines, which start as an empty list.
 */
using System.Collections.Generic;
using Common.ValueObjects;

namespace Common.Entities
{
    public class Orden
    {
        public TipoOrden tipoOrden { get; set; }
        public long idOrden { get; set; }
        public Sucursal sucursal { get; set; }
        public int consecutivo { get; set; }
        public bool surtida { get; set; }
        public bool cancelada { get; set; }
        public List<ProductoOrden> productos { get; set; } = new List<ProductoOrden>();
    }
}
