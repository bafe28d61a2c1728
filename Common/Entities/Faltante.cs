namespace Common.Entities
{
    public class Faltante
    {
        public long idFaltante { get; set; }
    }
}
