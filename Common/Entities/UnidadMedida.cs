namespace Common.Entities
{
    public class UnidadMedida
    {
    }
}
