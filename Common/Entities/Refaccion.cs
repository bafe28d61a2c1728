namespace Common.Entities
{
    public class Refaccion
    {
        public int idRefaccion { get; set; }
    }
}
