namespace Common.Entities
{
    public class EstructuraCarpetas
    {
    }
}
