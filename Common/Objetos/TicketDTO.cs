/*
 * Ticket id, branch id and consecutivo; consumed by guardarMovimientosTicket.
 */
namespace Common.Objetos
{
    public class TicketDTO
    {
        public long idTicket { get; set; }
        public long idSucursal { get; set; }
        public int consecutivo { get; set; }
    }
}
