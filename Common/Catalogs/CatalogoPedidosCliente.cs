/*
 * Data-only row per client and product code. Here pedidos is an int count, while cantidad and
 * total are doubles.
 */
namespace Common.Catalogs
{
    public class CatalogoPedidosCliente
    {
        public long idCliente { get; set; }
        public string cliente { get; set; }
        public string codigoInterno { get; set; }
        public string descripcion { get; set; }
        public int pedidos { get; set; }
        public double cantidad { get; set; }
        public double total { get; set; }
    }
}
