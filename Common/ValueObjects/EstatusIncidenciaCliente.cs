/*
 * Single member PROCESADA, equal to 0 and the default.
 */
namespace Common.ValueObjects
{
    public enum EstatusIncidenciaCliente
    {
        PROCESADA
    }
}
