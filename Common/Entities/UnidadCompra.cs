namespace Common.Entities
{
    public class UnidadCompra
    {
        public long idUnidadCompra { get; set; }
    }
}
