/*
 * Supplier wrapping a Persona; persona and movimientoSucursal are null until set.
 */
namespace Common.Entities
{
    public class Proveedor
    {
        public Persona persona { get; set; }
        public long idProveedor { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public bool activo { get; set; }
    }
}
