/*
 * Id and description; estatus defaults to true on construction.
 */
namespace Common.Entities
{
    public class Categoria
    {
        public long idCategoria { get; set; }
        public string descripcion { get; set; }
        public bool estatus { get; set; } = true;
    }
}
