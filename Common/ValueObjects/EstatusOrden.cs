namespace Common.ValueObjects
{
    public enum EstatusOrden
    {
        Surtida,
        Cancelada
    }
}
