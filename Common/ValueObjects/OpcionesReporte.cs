/*
 * ObtenerProcesar is 0, the default; ActualizarClasificacion is 1.
 */
namespace Common.ValueObjects
{
    public enum OpcionesReporte
    {
        ObtenerProcesar,
        ActualizarClasificacion
    }
}
