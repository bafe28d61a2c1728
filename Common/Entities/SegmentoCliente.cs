/*
 * Client segment catalog row with a description.
 */
namespace Common.Entities
{
    public class SegmentoCliente
    {
        public long idSegmentoCliente { get; set; }
        public string descripcion { get; set; }
    }
}
