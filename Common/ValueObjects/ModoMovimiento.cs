/*
 * Eight members numbered 0 to 7; Modificacion is the default.
 */
namespace Common.ValueObjects
{
    public enum ModoMovimiento
    {
        Modificacion,
        Normal,
        INDIVIDUAL,
        LOCAL,
        crudSIMPLE,
        Descargar,
        Migracion,
        SUBIR
    }
}
