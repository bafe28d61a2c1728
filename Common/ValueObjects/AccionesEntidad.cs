/*
 * Two members: CONSULTAR is 0 and GUARDAR is 1.
 */
namespace Common.ValueObjects
{
    public enum AccionesEntidad
    {
        CONSULTAR,
        GUARDAR
    }
}
