using Common.ValueObjects;

namespace Common.Entities
{
    public class CodigoFactura
    {
        public TipoElemento elemento { get; set; }
        public long idElemento { get; set; }
        public string codigoFacturacion { get; set; }
        public int idSucursal { get; set; }
        public FlujoPedido estatus { get; set; }
        public int idCodigoFactura { get; set; }
    }
}
