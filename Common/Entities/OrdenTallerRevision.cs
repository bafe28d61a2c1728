namespace Common.Entities
{
    public class OrdenTallerRevision
    {
        public long idOrdenTallerRevision { get; set; }
    }
}
