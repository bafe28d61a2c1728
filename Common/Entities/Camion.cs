namespace Common.Entities
{
    public class Camion
    {
        public long idCamion { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
