/*
 * Data-only row. Because movimientoSucursal is created on construction, it is not null on a new
 * instance; activo starts false.
 */
namespace Common.Entities
{
    public class Camion
    {
        public long idCamion { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public string placas { get; set; }
        public bool activo { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
    }
}
