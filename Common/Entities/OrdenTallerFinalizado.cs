namespace Common.Entities
{
    public class OrdenTallerFinalizado
    {
        public int idOrdenTallerFinalizado { get; set; }
    }
}
