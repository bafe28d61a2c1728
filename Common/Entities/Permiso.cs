namespace Common.Entities
{
    public class Permiso
    {
    }
}
