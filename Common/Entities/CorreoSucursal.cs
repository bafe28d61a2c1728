/*
 * Data-only row linking a correo string to a branch id.
 */
namespace Common.Entities
{
    public class CorreoSucursal
    {
        public long idCorreoSucursal { get; set; }
        public long idSucursal { get; set; }
        public string correo { get; set; }
    }
}
