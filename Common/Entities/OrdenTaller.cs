namespace Common.Entities
{
    public class OrdenTaller
    {
        public long idOrdenTaller { get; set; }
    }
}
