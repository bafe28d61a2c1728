/*
 * Five states numbered 0 to 4 in declared order, Registrada first.
 */
namespace Common.ValueObjects
{
    public enum EstatusOrdenTaller
    {
        Registrada,
        Revision,
        EnTaller,
        Finalizada,
        Entregada
    }
}
