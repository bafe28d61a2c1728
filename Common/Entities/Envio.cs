/*
 * Data-only record with no initializers, so productosEnvio, remision and sucursalDestino start
 * null, viajesMultiples false, and numeroViaje and numeroImpresion at 0. estatus uses FlujoPedido
 * and tipo uses TipoEnvio.
 */
using Common.ValueObjects;
using System.Collections.Generic;
using System;

namespace Common.Entities
{
    public class Envio
    {
        public long idEnvio { get; set; }
        public string usuarioPago { get; set; }
        public DateTime fechaPago { get; set; }
        public FlujoPedido estatus { get; set; }
        public TipoEnvio tipo { get; set; }
        public List<ProductoEnvio> productosEnvio { get; set; }
        public Remision remision { get; set; }
        public bool viajesMultiples { get; set; }
        public int numeroViaje { get; set; }
        public Sucursal sucursalDestino { get; set; }
        public DateTime fechaCreacion { get; set; }
        public int numeroImpresion { get; set; }
    }
}
