/*
 * SEMANAL is 0 and the default; s1 is 1.
 */
namespace Common.ValueObjects
{
    public enum PeriodoSemanas
    {
        SEMANAL,
        s1
    }
}
