namespace Common.Entities
{
    public class ProgramacionFactura
    {
    }
}
