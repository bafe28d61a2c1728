namespace Common.Entities
{
    public class DiaFestivo
    {
        public long idDiaFestivo { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
    }
}
