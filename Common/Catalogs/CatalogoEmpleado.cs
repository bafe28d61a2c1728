/*
 * Data-only row: a numeric id with codigo and nombre strings.
 */
namespace Common.Catalogs
{
    public class CatalogoEmpleado
    {
        public long idEmpleado { get; set; }
        public string codigo { get; set; }
        public string nombre { get; set; }
    }
}
