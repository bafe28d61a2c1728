namespace Common.Entities
{
    public class Pais
    {
        public string descripcion { get; set; }
    }
}
