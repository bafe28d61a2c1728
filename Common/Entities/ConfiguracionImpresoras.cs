/*
 * Data-only row mapping nombreEquipo and elementoImpresion to an impresora name.
 */
namespace Common.Entities
{
    public class ConfiguracionImpresoras
    {
        public long idConfiguracion { get; set; }
        public string nombreEquipo { get; set; }
        public string elementoImpresion { get; set; }
        public string impresora { get; set; }
    }
}
