namespace Common.Entities
{
    public class ProductoMaterialDaniado
    {
        public int idProductoMaterialDaniado { get; set; }
        public int idMaterialDaniado { get; set; }
        public int idProducto { get; set; }
        public double precio { get; set; }
        public double cantidadOrigen { get; set; }
        public int cantidadDaniada { get; set; }
        public int idSucursal { get; set; }
        public int renglon { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public double cantidadVenta { get; set; }
        public Producto productoReferencia { get; set; }
    }
}
