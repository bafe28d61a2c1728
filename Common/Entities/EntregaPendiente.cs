namespace Common.Entities
{
    public class EntregaPendiente
    {
    }
}
