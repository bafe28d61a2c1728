namespace Common.Entities
{
    public class Estado
    {
        public string descripcion { get; set; }
    }
}
