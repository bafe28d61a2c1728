namespace Common.Entities
{
    public class ConfiguracionSucursal
    {
        public long idConfiguracionSucursal { get; set; }
    }
}
