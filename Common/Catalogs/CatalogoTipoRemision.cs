/*
 * Holds a single numeric idTipo and nothing else, with no logic.
 */
namespace Common.Catalogs
{
    public class CatalogoTipoRemision
    {
        public long idTipo { get; set; }
    }
}
