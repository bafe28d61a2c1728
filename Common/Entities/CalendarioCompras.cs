namespace Common.Entities
{
    public class CalendarioCompras
    {
    }
}
