namespace Common.Entities
{
    public class RespuestaEncuesta
    {
    }
}
