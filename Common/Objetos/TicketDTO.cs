namespace Common.Objetos
{
    public class TicketDTO
    {
    }
}
