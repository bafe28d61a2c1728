/*
 * Defines access to Ticket records. Only obtenerEstatusTicket takes a TipoConexion and an
 * idSucursal. getEntityByParameters takes and returns a Ticket, so the search values travel inside
 * the entity.
 */
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioTicket
    {
        void actualizarNumeroImpresion(long idTicket);
        long cancelar(Ticket ticket);
        Ticket getEntityByParameters(Ticket ticket);
        TicketDTO guardar(Ticket ticket);
        EstatusVentas obtenerEstatusTicket(long idTicket, long idSucursal, TipoConexion tipoConexion);
        bool pagar(long idTicket, EstatusVentas estatusVentas);
    }
}
