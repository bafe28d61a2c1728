namespace Common.Entities
{
    public class Faltante
    {
        public int idFaltante { get; set; }
    }
}
