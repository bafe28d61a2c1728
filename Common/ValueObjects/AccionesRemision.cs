/*
 * GENERA is 1 and COTIZA 2, so the default 0 is unnamed.
 */
namespace Common.ValueObjects
{
    public enum AccionesRemision
    {
        GENERA = 1,
        COTIZA
    }
}
