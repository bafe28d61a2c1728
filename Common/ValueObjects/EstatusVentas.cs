/*
 * PAGADO is 0, so unset EstatusVentas fields read as PAGADO.
 */
namespace Common.ValueObjects
{
    public enum EstatusVentas
    {
        PAGADO,
        EMISION,
        EFECTIVO_CON_PEDIDO,
        ENPROCESO,
        LIQUIDADA,
        Activo,
        CANCELADA,
        CONTADO
    }
}
