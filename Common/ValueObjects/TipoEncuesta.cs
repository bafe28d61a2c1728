namespace Common.ValueObjects
{
    public enum TipoEncuesta
    {
    }
}
