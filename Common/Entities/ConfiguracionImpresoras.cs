namespace Common.Entities
{
    public class ConfiguracionImpresoras
    {
        public int idConfiguracion { get; set; }
    }
}
