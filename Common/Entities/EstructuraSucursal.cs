namespace Common.Entities
{
    public class EstructuraSucursal
    {
    }
}
