namespace Common.Controles
{
    public class CardControlSimple
    {
    }
}
