namespace Common.Entities
{
    public class ParametroGeneral
    {
    }
}
