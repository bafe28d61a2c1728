/*
 * Single member set to 1, so the default value 0 has no name.
 */
namespace Common.Enums
{
    public enum ECatalogoFormaPago
    {
        EFECTIVO = 1
    }
}
