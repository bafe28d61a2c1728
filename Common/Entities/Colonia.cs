namespace Common.Entities
{
    public class Colonia
    {
        public int idColonia { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
