/*
 * Explicit values 1 and 2; the default 0 has no name.
 */
namespace Common.ValueObjects
{
    public enum TipoEncuesta
    {
        Remision = 1,
        OrdenTaller = 2
    }
}
