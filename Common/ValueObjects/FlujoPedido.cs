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
        NOINICIADO
    }
}
