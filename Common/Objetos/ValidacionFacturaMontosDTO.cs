/*
 * Product count with a stored total and a calculated total.
 */
namespace Common.Objetos
{
    public class ValidacionFacturaMontosDTO
    {
        public int cuantosProductos { get; set; }
        public double total { get; set; }
        public double totalCalculado { get; set; }
    }
}
