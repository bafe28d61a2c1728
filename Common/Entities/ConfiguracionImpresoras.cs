namespace Common.Entities
{
    public class ConfiguracionImpresoras
    {
        public long idConfiguracion { get; set; }
    }
}
