namespace Common.Entities
{
    public class Camion
    {
        public int idCamion { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
