namespace Common.Entities
{
    public class Linea
    {
        public int idLinea { get; set; }
    }
}
