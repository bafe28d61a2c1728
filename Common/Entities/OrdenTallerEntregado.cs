namespace Common.Entities
{
    public class OrdenTallerEntregado
    {
        public long idOrdenTallerEntregado { get; set; }
    }
}
