namespace Common.Entities
{
    public class ImpresionSucursal
    {
    }
}
