/*
 * Data-only key-value row: a codigo and a string valor for one branch id.
 */
namespace Common.Entities
{
    public class ConfiguracionSucursal
    {
        public long idConfiguracionSucursal { get; set; }
        public string codigo { get; set; }
        public long idSucursal { get; set; }
        public string valor { get; set; }
    }
}
