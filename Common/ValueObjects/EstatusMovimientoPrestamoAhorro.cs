/*
 * PENDIENTE 0, PAGADO 1, Capturado 2; PENDIENTE is the default.
 */
namespace Common.ValueObjects
{
    public enum EstatusMovimientoPrestamoAhorro
    {
        PENDIENTE,
        PAGADO,
        Capturado
    }
}
