/*
 * Cancelado (2) and CANCELADO (6) are separate values; numbering follows declaration order, so
 * inserting members renumbers later ones.
 */
namespace Common.ValueObjects
{
    public enum FlujoPedido
    {
        PorFacturar,
        Todos,
        Cancelado,
        CANCELACION,
        NO_ENTREGADO,
        ENVIADO,
        CANCELADO,
        NOINICIADO,
        IMPRESO,
        CARGADO,
        EN_PROCESO,
        BLOQUEADO,
        EN_RUTA,
        ENTREGADO,
        CLIENTE
    }
}
