/*
 * A pagado flag with the paying branch and user as strings.
 */
namespace Common.Objetos
{
    public class InformacionPagoDTO
    {
        public bool pagado { get; set; }
        public string sucursalPago { get; set; }
        public string usuarioPago { get; set; }
    }
}
