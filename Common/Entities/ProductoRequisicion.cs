namespace Common.Entities
{
    public class ProductoRequisicion
    {
        public int idProductoRequisicion { get; set; }
        public int idRequisicion { get; set; }
        public int idProducto { get; set; }
        public double precio { get; set; }
        public double cantidadOrigen { get; set; }
        public int cantidadRequisicion { get; set; }
        public int idSucursal { get; set; }
        public int renglon { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
    }
}
