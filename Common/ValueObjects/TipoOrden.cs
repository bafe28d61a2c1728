/*
 * UNIFORME is 0, so OrdenDTO.tipoOrden defaults to it.
 */
namespace Common.ValueObjects
{
    public enum TipoOrden
    {
        UNIFORME,
        tipoWorkOrder
    }
}
