namespace Common.ValueObjects
{
    public enum EstatusOrdenTaller
    {
    }
}
