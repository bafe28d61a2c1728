/*
 * Distance band from kilometrosInicial to kilometrosFinal with its shipping cost, stored as
 * decimal while the distances are double.
 */
namespace Common.Entities
{
    public class ParametroColonia
    {
        public long idParametroColonia { get; set; }
        public double kilometrosInicial { get; set; }
        public double kilometrosFinal { get; set; }
        public decimal costoEnvio { get; set; }
    }
}
