/*
 * Minimal order reference: id, consecutive and branch id.
 */
namespace Common.Entities
{
    public class SolicitaOrden
    {
        public long idOrden { get; set; }
        public int consecutivo { get; set; }
        public long idSucursal { get; set; }
    }
}
