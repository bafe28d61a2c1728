namespace Common.Entities
{
    public class FallaGeneralTaller
    {
    }
}
