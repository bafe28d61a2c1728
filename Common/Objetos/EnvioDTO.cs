/*
 * Identifies a shipment of a remission by id and consecutive number, its TipoEnvio, origin and
 * destination branches, plus the vieneDeVentana flag.
 */
using Common.ValueObjects;

namespace Common.Objetos
{
    public class EnvioDTO
    {
        public long idRemision { get; set; }
        public int consecutivo { get; set; }
        public long idSucursalOrigen { get; set; }
        public TipoEnvio tipo { get; set; }
        public long idSucursalDestino { get; set; }
        public bool vieneDeVentana { get; set; }
    }
}
