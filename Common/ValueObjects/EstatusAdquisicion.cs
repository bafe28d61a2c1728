namespace Common.ValueObjects
{
    public enum EstatusAdquisicion
    {
    }
}
