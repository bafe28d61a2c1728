/*
 * Data-only row with a numeric id and nombre and telefono strings.
 */
namespace Common.Catalogs
{
    public class CatalogoCliente
    {
        public long idCliente { get; set; }
        public string nombre { get; set; }
        public string telefono { get; set; }
    }
}
