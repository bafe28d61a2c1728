namespace Common.Entities
{
    public class Uniforme
    {
        public long idUniforme { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
