/*
 * Five states from 0; ACTIVO_AUTORIZADO, not ACTIVO, is the default.
 */
namespace Common.ValueObjects
{
    public enum EstatusPrestamo
    {
        ACTIVO_AUTORIZADO,
        SUSPENDIDO,
        ACTIVO,
        Termino,
        Descargado
    }
}
