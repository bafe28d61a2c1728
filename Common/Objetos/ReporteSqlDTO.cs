namespace Common.Objetos
{
    public class ReporteSqlDTO
    {
    }
}
