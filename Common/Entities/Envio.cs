using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class Envio
    {
        public long idEnvio { get; set; }
        public string usuarioPago { get; set; }
        public DateTime fechaPago { get; set; }
        public FlujoPedido estatus { get; set; }
        public TipoUsoInterno tipo { get; set; }
        public Producto productosEnvio { get; set; }
        public Remision remision { get; set; }
        public bool viajesMultiples { get; set; }
        public int numeroViaje { get; set; }
        public Sucursal sucursalDestino { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
