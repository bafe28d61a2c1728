/*
 * Phone number attached to an entity by idEntidad, with a get-only model code string and a
 * movement record created at construction.
 */
namespace Common.Entities
{
    public class Telefono
    {
        public string telefono { get; set; }
        public long idTelefono { get; set; }
        public string CODIGO_MODELO { get { return "11"; } }
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
        public long idEntidad { get; set; }
    }
}
