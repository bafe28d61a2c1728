namespace Common.Entities
{
    public class UnidadCompra
    {
        public int idUnidadCompra { get; set; }
    }
}
