namespace Common.Entities
{
    public class AdquisicionEmpleado
    {
        public long idAdquisicionEmpleado { get; set; }
        public System.Collections.Generic.List<ProductoAlmacen> productosAlmacen { get; set; } = new System.Collections.Generic.List<ProductoAlmacen>();
    }
}
