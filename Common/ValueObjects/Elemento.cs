/*
 * REMISION, Remision and remision are three distinct values, not aliases.
 */
using Common.Entities;

namespace Common.ValueObjects
{
    public enum Elemento
    {
        Envio,
        Remision,
        PedidoProveedor,
        REMISION,
        ticket,
        remision,
        Renta
    }
}
