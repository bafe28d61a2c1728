/*
 * Catalog entry for a movement type: an id, a description and whether it is an ENTRADA or SALIDA
 * adjustment.
 */
using Common.ValueObjects;

namespace Common.Entities
{
    public class CatalogoMovimientos
    {
        public long idCatalogoMovimientos { get; set; }
        public string descripcion { get; set; }
        public TipoAjuste tipo { get; set; }
    }
}
