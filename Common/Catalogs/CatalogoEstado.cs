/*
 * Data-only pair of a numeric id and a description string.
 */
namespace Common.Catalogs
{
    public class CatalogoEstado
    {
        public long idEstado { get; set; }
        public string descripcion { get; set; }
    }
}
