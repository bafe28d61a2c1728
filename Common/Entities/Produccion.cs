using Common.ValueObjects;

namespace Common.Entities
{
    public class Produccion
    {
        public long idProduccion { get; set; }
        public EstatusOrden estatus { get; set; }
        public System.Collections.Generic.List<ProductoAlmacen> productosAlmacen { get; set; } = new System.Collections.Generic.List<ProductoAlmacen>();
    }
}
