/*
 * Spare part with code, description, active flag and a category created at construction.
 */
namespace Common.Entities
{
    public class Refaccion
    {
        public long idRefaccion { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }
        public bool activo { get; set; }
        public CategoriaRefaccion categoriaRefaccion { get; set; } = new CategoriaRefaccion();
    }
}
