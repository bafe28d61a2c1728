namespace Common.Entities
{
    public class CamionRefaccion
    {
    }
}
