/*
 * Data-only row: codigo, descripcion, a TipoMovimientoFinanciero modo and an esVacaciones flag
 * that starts false.
 */
using Common.ValueObjects;

namespace Common.Entities
{
    public class ConceptoNomina
    {
        public long idConceptoNomina { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }
        public TipoMovimientoFinanciero modo { get; set; }
        public bool esVacaciones { get; set; }
    }
}
