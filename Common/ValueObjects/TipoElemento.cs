/*
 * TICKET (1) and ticket (3) are distinct values, not aliases.
 */
namespace Common.ValueObjects
{
    public enum TipoElemento
    {
        REMISION,
        TICKET,
        CREDITO,
        ticket,
        notificacion,
        COTIZACION,
        WEB_VISTA,
        VENTA
    }
}
