/*
 * Catalog entry of id and description; new instances default to estatus true.
 */
namespace Common.Entities
{
    public class UnidadCompra
    {
        public long idUnidadCompra { get; set; }
        public string descripcion { get; set; }
        public bool estatus { get; set; } = true;
    }
}
