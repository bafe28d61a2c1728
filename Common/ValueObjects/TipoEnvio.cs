/*
 * NINGUNO is 0, so an unset TipoEnvio reads as NINGUNO.
 */
using Common.Entities;

namespace Common.ValueObjects
{
    public enum TipoEnvio
    {
        NINGUNO,
        Venta,
        Devolucion,
        NORMAL,
        COBRO,
        ELIMINADO
    }
}
