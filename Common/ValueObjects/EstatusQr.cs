/*
 * Four states numbered 0 to 3; Creado is the default.
 */
namespace Common.ValueObjects
{
    public enum EstatusQr
    {
        Creado,
        Generado,
        Validado,
        Omitido
    }
}
