/*
 * Spare-part category record made of an id and a description.
 */
namespace Common.Entities
{
    public class CategoriaRefaccion
    {
        public long idCategoriaRefaccion { get; set; }
        public string descripcion { get; set; }
    }
}
