/*
 * Ticket persistence. guardar numbers a ticket within its branch, inserts it and one
 * ProductoTicket row per product, and returns a small DTO. The other methods read a ticket back
 * with its products, or change its print count or estatus.
 */
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioTicket : RepositorioBase, IRepositorioTicket
    {
        public TicketDTO guardar(Ticket ticket)
        {
            // The next consecutivo per branch is the highest so far plus one. COALESCE makes a
            // branch's first ticket get 1, and a branch whose last ticket is 7 gets 8.
            ticket.consecutivo = primero<int>("SELECT COALESCE(MAX(consecutivo), 0) + 1 FROM Ticket WHERE idSucursal = @idSucursal", new { ticket.idSucursal });
            agregar(ticket, TipoConexion.LOCAL);
            foreach (var producto in ticket.productosTicket)
                ejecutar("INSERT INTO ProductoTicket (idTicket, idProducto, cantidad) VALUES (@idTicket, @idProducto, @cantidad)",
                    new { ticket.idTicket, producto.idProducto, producto.cantidad });
            return new TicketDTO { idTicket = ticket.idTicket, idSucursal = ticket.idSucursal, consecutivo = ticket.consecutivo };
        }

        public Ticket getEntityByParameters(Ticket ticket)
        {
            // A non-zero idTicket selects by id. With idTicket 0, the branch and consecutivo pair
            // is used instead, so {0, 3, 15} finds ticket 15 of branch 3. Products are loaded only
            // when a ticket was found.
            ticket = leerPrimero<Ticket>("SELECT * FROM Ticket WHERE idTicket = @idTicket OR (@idTicket = 0 AND idSucursal = @idSucursal AND consecutivo = @consecutivo)",
                new { ticket.idTicket, ticket.idSucursal, ticket.consecutivo });
            if (ticket != null)
                ticket.productosTicket = leer<ProductoTicket>("SELECT idProducto, cantidad FROM ProductoTicket WHERE idTicket = @idTicket", new { ticket.idTicket });
            return ticket;
        }

        public void actualizarNumeroImpresion(long idTicket)
        {
            ejecutar("UPDATE Ticket SET numeroImpresion = numeroImpresion + 1 WHERE idTicket = @idTicket", new { idTicket });
        }

        public long cancelar(Ticket ticket)
        {
            // The estatus <> cancelada condition leaves an already cancelled ticket untouched, so
            // a second cancel returns 0 instead of the id.
            return ejecutar("UPDATE Ticket SET estatus = @cancelada WHERE idTicket = @idTicket AND estatus <> @cancelada",
                new { ticket.idTicket, cancelada = EstatusVentas.CANCELADA }) > 0 ? ticket.idTicket : 0;
        }

        public bool pagar(long idTicket, EstatusVentas estatusVentas)
        {
            return ejecutar("UPDATE Ticket SET estatus = @estatusVentas WHERE idTicket = @idTicket", new { idTicket, estatusVentas }) > 0;
        }

        public EstatusVentas obtenerEstatusTicket(long idTicket, long idSucursal, TipoConexion tipoConexion)
        {
            return primero<EstatusVentas>("SELECT estatus FROM Ticket WHERE idTicket = @idTicket AND idSucursal = @idSucursal", new { idTicket, idSucursal }, tipoConexion);
        }
    }
}
