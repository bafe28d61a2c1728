namespace Common.Entities
{
    public class OrdenTallerEnTaller
    {
        public long idOrdenTallerEnTaller { get; set; }
    }
}
