namespace Common.Entities
{
    public class SolicitaOrden
    {
    }
}
