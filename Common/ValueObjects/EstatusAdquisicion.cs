/*
 * Pendiente is 0 and so the default; Descontada is 1.
 */
namespace Common.ValueObjects
{
    public enum EstatusAdquisicion
    {
        Pendiente,
        Descontada
    }
}
