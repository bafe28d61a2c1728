using Common.ValueObjects;

namespace Common.Entities
{
    public class Orden
    {
        public TipoOrden tipoOrden { get; set; }
        public long idOrden { get; set; }
        public Sucursal sucursal { get; set; }
        public System.Collections.Generic.List<ProductoAlmacen> productosAlmacen { get; set; } = new System.Collections.Generic.List<ProductoAlmacen>();
    }
}
