/*
 * REMISION is 0 and the default; ENVIO is 1.
 */
namespace Common.ValueObjects
{
    public enum OrigenRequisicion
    {
        REMISION,
        ENVIO
    }
}
