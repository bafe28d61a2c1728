/*
 * REMISION is 0 and the default; TICKET is 1.
 */
namespace Common.ValueObjects
{
    public enum ElementoDevolucion
    {
        REMISION,
        TICKET
    }
}
