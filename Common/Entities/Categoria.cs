namespace Common.Entities
{
    public class Categoria
    {
        public long idCategoria { get; set; }
    }
}
