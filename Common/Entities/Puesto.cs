namespace Common.Entities
{
    public class Puesto
    {
        public long idPuesto { get; set; }
    }
}
