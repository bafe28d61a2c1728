namespace Common.Entities
{
    public class Domicilio
    {
        public int idDomicilio { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
