/*
 * Identifies an order by branch id, consecutivo, TipoOrden and idOrden.
 */
using Common.ValueObjects;

namespace Common.Objetos
{
    public class OrdenDTO
    {
        public long idSucursal { get; set; }
        public int consecutivo { get; set; }
        public ValueObjects.TipoOrden tipoOrden { get; set; }
        public long idOrden { get; set; }
    }
}
