/*
 * Pagado is 0, so a new Vale starts Pagado.
 */
namespace Common.ValueObjects
{
    public enum EstatusMovimientoFinanciero
    {
        Pagado,
        Pendiente
    }
}
