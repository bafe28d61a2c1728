/*
 * Catalog entry pairing an idFormaPago with its descriptive text.
 */
namespace Common.Entities
{
    public class FormaPago
    {
        public long idFormaPago { get; set; }
        public string descripcion { get; set; }
    }
}
