/*
 * Catalog entry whose estatus defaults to true when constructed.
 */
namespace Common.Entities
{
    public class Marca
    {
        public long idMarca { get; set; }
        public string descripcion { get; set; }
        public bool estatus { get; set; } = true;
    }
}
