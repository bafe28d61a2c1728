/*
 * Item with code, description and double price; each new instance gets its own MovimientoSucursal
 * object.
 */
namespace Common.Entities
{
    public class Uniforme
    {
        public long idUniforme { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }
        public double precio { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
    }
}
