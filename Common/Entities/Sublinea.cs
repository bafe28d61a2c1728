namespace Common.Entities
{
    public class Sublinea
    {
        public int idSublinea { get; set; }
    }
}
