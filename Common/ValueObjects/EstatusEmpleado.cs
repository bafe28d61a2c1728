/*
 * Alta is 0 and the default; Baja is 1.
 */
namespace Common.ValueObjects
{
    public enum EstatusEmpleado
    {
        Alta,
        Baja
    }
}
