namespace Common.Entities
{
    public class Ubicacion
    {
        public long idUbicacion { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
