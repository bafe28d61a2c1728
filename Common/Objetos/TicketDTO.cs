namespace Common.Objetos
{
    public class TicketDTO
    {
        public long idTicket { get; set; }
    }
}
