namespace Common.Entities
{
    public class Promocion
    {
        public long idPromocion { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
