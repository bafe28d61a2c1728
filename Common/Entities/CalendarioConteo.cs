namespace Common.Entities
{
    public class CalendarioConteo
    {
    }
}
