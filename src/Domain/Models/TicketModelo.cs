/*
 * Saves, looks up, cancels and marks tickets as paid, and attaches a generated invoicing code to
 * each saved ticket. guardar stores the ticket, posts its warehouse movements through
 * AjustesAlmacenModelo and then creates a CodigoFactura; buscarTicket creates that code when a
 * found ticket has none. cancelar reverses stock and payment only when the repository reports
 * success. Errors in guardar and buscarTicket are shown with Mensajes.alert instead of being
 * thrown.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.Utils;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using Common;

namespace Domain.Models
{
    public class TicketModelo : ModoConexion
    {

        private IRepositorioTicket repositorioTicket;
        /// <summary>
        /// Created with the model and used only to resolve an employee's personal key.
        /// </summary>
        private EmpleadoModelo empleadoModelo = new EmpleadoModelo();

        public TicketModelo()
        {
            repositorioTicket = new RepositorioTicket();
        }

        /// <summary>
        /// Returns null when the repository returns null or throws; if a later step throws after
        /// the ticket was stored, the alert is shown and the non-null DTO is still returned.
        /// </summary>
        public TicketDTO guardar(Ticket ticket)
        {
            TicketDTO ticketDTO = null;
            try
            {
                ticketDTO = repositorioTicket.guardar(ticket);

                if (ticketDTO != null)
                {
                    AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                    ajustesAlmacenModelo.guardarMovimientosTicket(ticketDTO, ticket.productosTicket);
                    guardarCodigoFactura(ticket);

                    return ticketDTO;
                }
            }
            catch (Exception ex)
            {
                Mensajes.alert("Ocurrió un error al guardar el ticket.\nERROR: " + ex.Message, "Tickets");
            }

            return ticketDTO;
        }

        /// <summary>
        /// Builds T, the sucursal id from its fifth character on plus a dash, the date as yyMMdd,
        /// the consecutive padded to five digits, then a dash and the four hex characters after the
        /// first dash of a new GUID. For example, sucursal 10010005 and consecutive 42 give T0005-,
        /// the date, 00042 and -xxxx. Any exception, such as a sucursal id shorter than four
        /// characters, is swallowed and the unsaved object is returned.
        /// </summary>
        private CodigoFactura guardarCodigoFactura(Ticket ticket)
        {
            CodigoFactura codigoFactura = new CodigoFactura();
            try
            {
                codigoFactura.elemento = TipoElemento.ticket;
                codigoFactura.idElemento = ticket.idTicket;
                StringBuilder codigoGenerado = new StringBuilder();
                codigoGenerado.Append("T");
                codigoGenerado.Append(string.Format("{0}-", ticket.idSucursal.ToString().Substring(4)));
                codigoGenerado.Append(System.DateTime.Now.ToString("yyMMdd"));
                codigoGenerado.Append(ticket.consecutivo.ToString("00000"));
                codigoGenerado.Append("-" + System.Guid.NewGuid().ToString().Substring(9, 4));
                codigoFactura.codigoFacturacion = codigoGenerado.ToString();
                codigoFactura.idSucursal = ticket.idSucursal;
                codigoFactura.estatus = EstatusCfdi.pendiente;

                CFDIComprobanteModelo cfdiComprobanteModelo = new CFDIComprobanteModelo();
                codigoFactura = cfdiComprobanteModelo.guardarCodigoFactura(codigoFactura);
            }
            catch { }
            return codigoFactura;
        }

        public Ticket buscarTicket(Ticket ticket)
        {
            try
            {
                // The repository result replaces the argument; a null result or a ticket with
                // consecutive 0 falls through to return null.
                ticket = repositorioTicket.getEntityByParameters(ticket);
                if (ticket != null && ticket.consecutivo > 0)
                {
                    ticket.codigoFactura = new CFDIComprobanteModelo().buscarCodigoFactura(TipoElemento.ticket, ticket.idTicket, ticket.idSucursal);
                    // An idCodigoFactura of 0 means no code is stored, so one is generated and
                    // saved now.
                    if (ticket.codigoFactura.idCodigoFactura == 0)
                    {
                        ticket.codigoFactura = guardarCodigoFactura(ticket);
                    }
                    return ticket;
                }
            }
           catch (Exception ex)
            {
                Mensajes.alert("Ocurrió un error al obtener la información el ticket.\nERROR: " + ex.Message, "Tickets");
            }
            return null;
        }

        public void actualizarNumeroImpresion(long idTicket)
        {
            repositorioTicket.actualizarNumeroImpresion(idTicket);
        }

        public long cancelar(Ticket ticket, TicketDTO ticketDTO)
        {
            // On a positive result, the warehouse movements are posted again with the caller's DTO
            // and the payment is reversed through desPago for this ticket's amount and
            // consecutive.
            long resultado = repositorioTicket.cancelar(ticket);

            if (resultado > 0)
            {
                AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                ajustesAlmacenModelo.guardarMovimientosTicket(ticketDTO, ticket.productosTicket);

                PagoModelo pagoModelo = new PagoModelo();
                pagoModelo.desPago(null, ticket.idTicket, ticket.monto, Elemento.ticket, ticket.consecutivo, ticket.fechaCreacion, false);
            }

            return resultado;

        }

        public bool pagar(long idTicket, EstatusVentas estatusVentas)
        {
            return repositorioTicket.pagar(idTicket, estatusVentas);
        }

        public string obtenerBuscarClavePersonal(string clavePersonal)
        {
            return empleadoModelo.obtenerBuscarClavePersonal(clavePersonal);
        }

        public EstatusVentas obtenerEstatusTicket(long idTicket, long idSucursal)
        {
            return repositorioTicket.obtenerEstatusTicket(idTicket, idSucursal, tipoConexion);
        }
    }
}
