/*
 * SUMA 0, RESTA 1, PERCEPCIONES 2; SUMA is the default.
 */
namespace Common.ValueObjects
{
    public enum TipoMovimientoFinanciero
    {
        SUMA,
        RESTA,
        PERCEPCIONES
    }
}
