/*
 * Data-only pair of a numeric id and a description string.
 */
namespace Common.Entities
{
    public class Area
    {
        public long idArea { get; set; }
        public string descripcion { get; set; }
    }
}
