namespace Common.ValueObjects
{
    public enum AccionesEntidad
    {
    }
}
