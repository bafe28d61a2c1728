namespace Common.Entities
{
    public class ComentarioRemision
    {
    }
}
