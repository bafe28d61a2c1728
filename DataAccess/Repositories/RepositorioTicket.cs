using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioTicket : IRepositorioTicket
    {
        public void actualizarNumeroImpresion(long idTicket)
        {
            throw new System.NotImplementedException();
        }

        public long cancelar(Ticket ticket)
        {
            throw new System.NotImplementedException();
        }

        public Ticket getEntityByParameters(Ticket ticket)
        {
            throw new System.NotImplementedException();
        }

        public TicketDTO guardar(Ticket ticket)
        {
            throw new System.NotImplementedException();
        }

        public EstatusVentas obtenerEstatusTicket(long idTicket, long idSucursal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool pagar(long idTicket, EstatusVentas estatusVentas)
        {
            throw new System.NotImplementedException();
        }
    }
}
