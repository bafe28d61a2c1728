/*
 * Data-only row: an id, a numero string and a description.
 */
namespace Common.Entities
{
    public class Extension
    {
        public long idExtension { get; set; }
        public string numero { get; set; }
        public string descripcion { get; set; }
    }
}
