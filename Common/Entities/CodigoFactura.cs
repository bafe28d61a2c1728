/*
 * Data-only row that binds a codigoFacturacion string to an element (a TipoElemento plus an id)
 * and a branch, with an EstatusCfdi value.
 */
using Common.ValueObjects;

namespace Common.Entities
{
    public class CodigoFactura
    {
        public TipoElemento elemento { get; set; }
        public long idElemento { get; set; }
        public string codigoFacturacion { get; set; }
        public long idSucursal { get; set; }
        public EstatusCfdi estatus { get; set; }
        public long idCodigoFactura { get; set; }
    }
}
