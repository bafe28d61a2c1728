namespace Common.Entities
{
    public class CorreoDatosFiscales
    {
    }
}
