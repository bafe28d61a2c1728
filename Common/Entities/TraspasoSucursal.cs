namespace Common.Entities
{
    public class TraspasoSucursal
    {
    }
}
