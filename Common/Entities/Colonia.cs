namespace Common.Entities
{
    public class Colonia
    {
        public long idColonia { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
