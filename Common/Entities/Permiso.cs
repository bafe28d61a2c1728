/*
 * Permission entry with key, description and a padre string.
 */
namespace Common.Entities
{
    public class Permiso
    {
        public long idPermiso { get; set; }
        public string clave { get; set; }
        public string descripcion { get; set; }
        public string padre { get; set; }
    }
}
