/*
 * Holds an existe flag, a FlujoPedido status, a TipoEnvio kind, the envio id and idSucursalPago as
 * a string.
 */
using Common.ValueObjects;

namespace Common.Objetos
{
    public class InformacionEnvioDTO
    {
        public bool existe { get; set; }
        public FlujoPedido estatus { get; set; }
        public TipoEnvio tipo { get; set; }
        public long idEnvio { get; set; }
        public string idSucursalPago { get; set; }
    }
}
