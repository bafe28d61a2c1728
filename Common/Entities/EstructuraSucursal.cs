/*
 * Data-only node: codigo, descripcion, sucursal, padre and codigoPrincipal, all strings apart from
 * the numeric id.
 */
namespace Common.Entities
{
    public class EstructuraSucursal
    {
        public long idEstructuraSucursal { get; set; }
        public string codigo { get; set; }
        public string descripcion { get; set; }
        public string sucursal { get; set; }
        public string padre { get; set; }
        public string codigoPrincipal { get; set; }
    }
}
