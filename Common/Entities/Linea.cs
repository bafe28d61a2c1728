namespace Common.Entities
{
    public class Linea
    {
        public long idLinea { get; set; }
    }
}
