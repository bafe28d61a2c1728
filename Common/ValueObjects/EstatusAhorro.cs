/*
 * Three states numbered from 0; ACTIVO is the default.
 */
namespace Common.ValueObjects
{
    public enum EstatusAhorro
    {
        ACTIVO,
        DESCONTANDO_RETIRO,
        OMITIR
    }
}
