/*
 * Per-branch stock row: existencia and a classification string for one product at one branch, plus
 * a vieneDeActualizacionInternet flag.
 */
namespace Common.Entities
{
    public class ProductoSucursal
    {
        public long idProducto { get; set; }
        public bool vieneDeActualizacionInternet { get; set; }
        public long idProductoSucursal { get; set; }
        public long idSucursal { get; set; }
        public double existencia { get; set; }
        public string clasificacion { get; set; }
    }
}
