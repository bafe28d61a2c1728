/*
 * Data-only pair of a numeric id and a description string.
 */
namespace Common.Entities
{
    public class CatalogoAdquisicion
    {
        public long idCatalogoAdquisicion { get; set; }
        public string descripcion { get; set; }
    }
}
