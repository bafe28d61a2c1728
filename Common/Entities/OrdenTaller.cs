namespace Common.Entities
{
    public class OrdenTaller
    {
        public int idOrdenTaller { get; set; }
    }
}
