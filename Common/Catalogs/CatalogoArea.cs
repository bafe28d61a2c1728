/*
 * Plain row of an id, a description and an asignada flag, with no logic.
 */
namespace Common.Catalogs
{
    public class CatalogoArea
    {
        public long idArea { get; set; }
        public string descripcion { get; set; }
        public bool asignada { get; set; }
    }
}
