/*
 * Pendiente 0, Surtida 1, Cancelada 2; Pendiente is the default.
 */
namespace Common.ValueObjects
{
    public enum EstatusOrden
    {
        Pendiente,
        Surtida,
        Cancelada
    }
}
