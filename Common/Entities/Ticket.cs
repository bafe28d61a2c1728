/*
 * Sale ticket at a branch with consecutive, billing code, amount, date, status and print count.
 */
using Common.ValueObjects;
using System;
using System.Collections.Generic;

namespace Common.Entities
{
    public class Ticket
    {
        /// <summary>
        /// No initializer here, unlike Remision and Traspaso, so a fresh Ticket's lines are null
        /// until a sequence is assigned.
        /// </summary>
        public IEnumerable<ProductoTicket> productosTicket { get; set; }
        public long idTicket { get; set; }
        public long idSucursal { get; set; }
        public int consecutivo { get; set; }
        public CodigoFactura codigoFactura { get; set; }
        public double monto { get; set; }
        public DateTime fechaCreacion { get; set; }
        public EstatusVentas estatus { get; set; }
        public int numeroImpresion { get; set; }
    }
}
