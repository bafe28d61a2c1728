namespace Common.Entities
{
    public class Promocion
    {
        public int idPromocion { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
