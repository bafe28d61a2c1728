namespace Common.ValueObjects
{
    public enum AccionesRemision
    {
        GENERA,
        COTIZA
    }
}
