namespace Common.Entities
{
    public class Puesto
    {
        public int idPuesto { get; set; }
    }
}
