namespace Common.Entities
{
    public class Paquete
    {
        public int idPaquete { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
