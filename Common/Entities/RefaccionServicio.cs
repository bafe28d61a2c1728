namespace Common.Entities
{
    public class RefaccionServicio
    {
    }
}
