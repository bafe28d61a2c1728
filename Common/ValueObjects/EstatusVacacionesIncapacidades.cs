/*
 * ACTIVO is 0, so a new VacacionesIncapacidad starts ACTIVO.
 */
namespace Common.ValueObjects
{
    public enum EstatusVacacionesIncapacidades
    {
        ACTIVO,
        PROCESANDO_NOMINA,
        Autorizada
    }
}
