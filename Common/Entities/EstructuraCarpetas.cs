/*
 * Data-only node: codigo and descripcion, with nivelPadre held as a string.
 */
namespace Common.Entities
{
    public class EstructuraCarpetas
    {
        public long idEstructuraCarpetas { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }
        public string nivelPadre { get; set; }
    }
}
