namespace Common.Entities
{
    public class OrdenTallerFinalizado
    {
        public long idOrdenTallerFinalizado { get; set; }
    }
}
