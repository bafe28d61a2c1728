/*
 * Requisition moving products between branches: origin kind with its consecutive, date and id,
 * source and destination branches, FlujoPedido status, driver, print count and creation date.
 */
using Common.ValueObjects;
using System.Collections.Generic;
using System;

namespace Common.Entities
{
    public class Requisicion
    {
        public long idRequisicion { get; set; }
        public OrigenRequisicion origen { get; set; }
        public int consecutivoOrigen { get; set; }
        public string mensajeValidacion { get; set; }
        public DateTime fechaOrigen { get; set; }
        public long idOrigen { get; set; }
        public Sucursal sucursalDestino { get; set; }
        public Sucursal sucursalOrigen { get; set; }
        /// <summary>
        /// Starts empty, so ProductoRequisicion items can be appended straight away without a null
        /// check.
        /// </summary>
        public System.Collections.Generic.List<ProductoRequisicion> productosRequisicion { get; set; } = new System.Collections.Generic.List<ProductoRequisicion>();
        public FlujoPedido estatus { get; set; }
        public string chofer { get; set; }
        public int numeroImpresion { get; set; }
        public System.DateTime fechaCreacion { get; set; }
    }
}
