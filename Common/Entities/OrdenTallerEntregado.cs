namespace Common.Entities
{
    public class OrdenTallerEntregado
    {
        public int idOrdenTallerEntregado { get; set; }
    }
}
