/*
 * Single member REMISION, equal to 0, so Vale.origen defaults to it.
 */
namespace Common.ValueObjects
{
    public enum OrigenMovimientoFinanciero
    {
        REMISION
    }
}
