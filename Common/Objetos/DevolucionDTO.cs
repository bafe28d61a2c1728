/*
 * Carries consecutivo and folio ints, an EstatusVentas status and idDevolucion.
 */
using Common.ValueObjects;

namespace Common.Objetos
{
    public class DevolucionDTO
    {
        public int consecutivo { get; set; }
        public int folio { get; set; }
        public EstatusVentas estatus { get; set; }
        public long idDevolucion { get; set; }
    }
}
