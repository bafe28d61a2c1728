namespace Common.Entities
{
    public class Marca
    {
        public int idMarca { get; set; }
    }
}
