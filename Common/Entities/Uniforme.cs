namespace Common.Entities
{
    public class Uniforme
    {
        public int idUniforme { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
