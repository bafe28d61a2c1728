namespace Common.Entities
{
    public class UniformeTraspaso
    {
    }
}
