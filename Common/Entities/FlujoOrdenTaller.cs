namespace Common.Entities
{
    public class FlujoOrdenTaller
    {
    }
}
