namespace Common.Entities
{
    public class ConfiguracionSucursal
    {
        public int idConfiguracionSucursal { get; set; }
    }
}
