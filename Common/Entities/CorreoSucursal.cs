namespace Common.Entities
{
    public class CorreoSucursal
    {
    }
}
