namespace Common.Entities
{
    public class Despago
    {
    }
}
