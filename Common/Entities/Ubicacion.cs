namespace Common.Entities
{
    public class Ubicacion
    {
        public int idUbicacion { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
