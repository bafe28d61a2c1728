/*
 * Record keyed by idUbicacion and idSucursal; a new instance starts with estatus true and its own
 * MovimientoSucursal, not null.
 */
namespace Common.Entities
{
    public class Ubicacion
    {
        public long idUbicacion { get; set; }
        public string claveUbicacion { get; set; }
        public string descripcion { get; set; }
        public long idSucursal { get; set; }
        public bool estatus { get; set; } = true;
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
    }
}
