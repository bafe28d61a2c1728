namespace Common.Entities
{
    public class Marca
    {
        public long idMarca { get; set; }
    }
}
