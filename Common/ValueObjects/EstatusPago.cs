/*
 * SIN_ESTATUS is 0 and the default; ENPROCESO is 1.
 */
namespace Common.ValueObjects
{
    public enum EstatusPago
    {
        SIN_ESTATUS,
        ENPROCESO
    }
}
