/*
 * Data-only row keyed by codigo that holds servidor, an int puerto, and correo and password
 * strings.
 */
namespace Common.Entities
{
    public class ConfiguracionCorreo
    {
        public long idConfiguracionCorreo { get; set; }
        public string codigo { get; set; }
        public string servidor { get; set; }
        public int puerto { get; set; }
        public string correo { get; set; }
        public string password { get; set; }
    }
}
