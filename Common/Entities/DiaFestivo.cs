namespace Common.Entities
{
    public class DiaFestivo
    {
        public int idDiaFestivo { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
