namespace Common.Entities
{
    public class Paquete
    {
        public long idPaquete { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
