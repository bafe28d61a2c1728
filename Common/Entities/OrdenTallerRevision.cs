namespace Common.Entities
{
    public class OrdenTallerRevision
    {
        public int idOrdenTallerRevision { get; set; }
    }
}
