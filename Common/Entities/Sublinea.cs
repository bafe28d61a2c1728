namespace Common.Entities
{
    public class Sublinea
    {
        public long idSublinea { get; set; }
    }
}
