/*
 * Data-only row with a remision id, consecutivo, cliente name, creation date and a double total.
 */
using System;

namespace Common.Catalogs
{
    public class CatalogoPedidosQuemados
    {
        public long idRemision { get; set; }
        public int consecutivo { get; set; }
        public string cliente { get; set; }
        public DateTime fechaCreacion { get; set; }
        public double total { get; set; }
    }
}
