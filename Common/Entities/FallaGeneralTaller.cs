/*
 * Data-only row: an id plus codigo and descripcion strings.
 */
namespace Common.Entities
{
    public class FallaGeneralTaller
    {
        public long idFallaGeneralTaller { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }
    }
}
