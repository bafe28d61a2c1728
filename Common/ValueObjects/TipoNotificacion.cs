/*
 * PAGO is 0 and the default; CANCELACION is 1.
 */
namespace Common.ValueObjects
{
    public enum TipoNotificacion
    {
        PAGO,
        CANCELACION
    }
}
