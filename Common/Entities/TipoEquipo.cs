/*
 * Equipment type with a name and a type string.
 */
namespace Common.Entities
{
    public class TipoEquipo
    {
        public long idTipoEquipo { get; set; }
        public string nombreEquipo { get; set; }
        public string tipo { get; set; }
    }
}
