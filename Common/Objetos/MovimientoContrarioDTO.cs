/*
 * Pairs a concepto string with an idOrigen; passed in lists to guardarMovimientosContrarios.
 */
namespace Common.Objetos
{
    public class MovimientoContrarioDTO
    {
        public string concepto { get; set; }
        public long idOrigen { get; set; }
    }
}
