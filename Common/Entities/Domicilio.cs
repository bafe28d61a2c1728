namespace Common.Entities
{
    public class Domicilio
    {
        public Persona persona { get; set; }
        public long idDomicilio { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
