/*
 * Line linking a TraspasoUniforme, by id, to an idUniforme with a double cantidad.
 */
namespace Common.Entities
{
    public class UniformeTraspaso
    {
        public long idUniformeTraspaso { get; set; }
        public long idTraspasoUniforme { get; set; }
        public long idUniforme { get; set; }
        public double cantidad { get; set; }
    }
}
