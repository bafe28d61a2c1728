/*
 * Sub-line catalog row; estatus defaults to true on construction.
 */
namespace Common.Entities
{
    public class Sublinea
    {
        public long idSublinea { get; set; }
        public string descripcion { get; set; }
        public bool estatus { get; set; } = true;
    }
}
