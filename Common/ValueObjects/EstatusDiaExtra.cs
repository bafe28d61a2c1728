/*
 * PROCESADO aliases Procesado (0); PENDIENTE is a distinct 2.
 */
namespace Common.ValueObjects
{
    public enum EstatusDiaExtra
    {
        Procesado,
        Capturado,
        PENDIENTE,
        PROCESADO = Procesado
    }
}
