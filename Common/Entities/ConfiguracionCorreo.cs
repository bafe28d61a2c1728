namespace Common.Entities
{
    public class ConfiguracionCorreo
    {
    }
}
