/*
 * Sales remission header: consecutive, flow, action, type, branch, client, address, total and
 * comments, print count and side flag, payment state with paying branch, cancellation reason and
 * status, plus its product lines.
 */
using Common.Catalogs;
using Common.ValueObjects;
using System.Collections.Generic;
using System;

namespace Common.Entities
{
    public class Remision
    {
        public long idRemision { get; set; }
        public int consecutivo { get; set; }
        public FlujoRemision flujo { get; set; }
        public Sucursal sucursal { get; set; }
        public string usuarioCreacion { get; set; }
        public AccionesRemision accion { get; set; }
        /// <summary>
        /// Typed as IEnumerable but seeded with an empty List, so a new instance enumerates to
        /// nothing; callers holding only the interface cannot add lines without casting or
        /// replacing the sequence.
        /// </summary>
        public IEnumerable<ProductoRemision> productosRemision { get; set; } = new List<ProductoRemision>();
        public CatalogoTipoRemision tipo { get; set; }
        public CodigoFactura codigoFactura { get; set; }
        public Cliente cliente { get; set; }
        public DateTime fechaCreacion { get; set; }
        public double total { get; set; }
        public string comentarios { get; set; }
        public int numeroCotizacion { get; set; }
        public string motivoCancelacion { get; set; }
        public EstatusVentas estatus { get; set; }
        public bool impreso { get; set; }
        public int numeroImpresion { get; set; }
        public bool esFrente { get; set; }
        public Domicilio domicilio { get; set; }
        public bool pagado { get; set; }
        public Sucursal sucursalPago { get; set; }
    }
}
