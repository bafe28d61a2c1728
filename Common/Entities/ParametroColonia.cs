namespace Common.Entities
{
    public class ParametroColonia
    {
    }
}
