/*
 * Passed with line items to the remission methods of IRepositorioAjustesAlmacen; carries ids and
 * numbers, a CatalogoTipoRemision type, an EstatusVentas status and three bool flags.
 */
using Common.Catalogs;
using Common.ValueObjects;

namespace Common.Objetos
{
    public class RemisionDTO
    {
        public int consecutivo { get; set; }
        public bool soloLectura { get; set; }
        public bool soloRemision { get; set; }
        public long idRemision { get; set; }
        public int numeroCotizacion { get; set; }
        public CatalogoTipoRemision tipoRemision { get; set; }
        public EstatusVentas estatus { get; set; }
        public bool vieneDeRehabilitar { get; set; }
    }
}
