/*
 * Named switch: a clave string with an activo flag.
 */
namespace Common.Entities
{
    public class ParametroGeneral
    {
        public long idParametroGeneral { get; set; }
        public string clave { get; set; }
        public bool activo { get; set; }
    }
}
