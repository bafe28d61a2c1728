/*
 * Catalog entry with a description; estatus starts true on every new instance.
 */
namespace Common.Entities
{
    public class Linea
    {
        public long idLinea { get; set; }
        public string descripcion { get; set; }
        public bool estatus { get; set; } = true;
    }
}
