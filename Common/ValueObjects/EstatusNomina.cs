/*
 * Four states numbered from 0; CERRADA is the default.
 */
namespace Common.ValueObjects
{
    public enum EstatusNomina
    {
        CERRADA,
        PROVISIONAL,
        SINCRONIZADO,
        ELIMINADA
    }
}
