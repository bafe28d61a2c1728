namespace Common.Entities
{
    public class Retiro
    {
    }
}
