namespace Common.Entities
{
    public class Refaccion
    {
        public long idRefaccion { get; set; }
    }
}
