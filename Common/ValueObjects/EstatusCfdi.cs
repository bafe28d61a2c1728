/*
 * POR_FACTURAR is 0, so Comprobante40.estatus starts with it.
 */
namespace Common.ValueObjects
{
    public enum EstatusCfdi
    {
        POR_FACTURAR,
        pendiente,
        Procesado,
        Cancelado
    }
}
