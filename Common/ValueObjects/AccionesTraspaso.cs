/*
 * GenerarTraspaso is 0, the default; Creacion is 1.
 */
namespace Common.ValueObjects
{
    public enum AccionesTraspaso
    {
        GenerarTraspaso,
        Creacion
    }
}
