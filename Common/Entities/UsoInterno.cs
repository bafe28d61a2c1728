/*
 * Record with a TipoUsoInterno kind, branch id, a cancelado flag and ProductoAlmacen lines; the
 * line list starts empty, not null.
 */
using Common.ValueObjects;

namespace Common.Entities
{
    public class UsoInterno
    {
        public TipoUsoInterno tipo { get; set; }
        public long idUsoInterno { get; set; }
        public long idSucursal { get; set; }
        public bool cancelado { get; set; }
        public System.Collections.Generic.List<ProductoAlmacen> productosAlmacen { get; set; } = new System.Collections.Generic.List<ProductoAlmacen>();
    }
}
