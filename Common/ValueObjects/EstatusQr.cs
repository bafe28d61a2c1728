namespace Common.ValueObjects
{
    public enum EstatusQr
    {
        Creado
    }
}
