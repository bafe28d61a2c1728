namespace Common.Entities
{
    public class OrdenTallerEnTaller
    {
        public int idOrdenTallerEnTaller { get; set; }
    }
}
