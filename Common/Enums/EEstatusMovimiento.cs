/*
 * Only member is 2; the default 0 matches no named member.
 */
namespace Common.Enums
{
    public enum EEstatusMovimiento
    {
        ESTATUS_POR_SINCRONIZAR = 2
    }
}
