/*
 * Data-only row where costoEnvio is a decimal. Because estatus defaults to true and
 * movimientoSucursal is created on construction, a new instance has both set.
 */
namespace Common.Entities
{
    public class Colonia
    {
        public long idColonia { get; set; }
        public string descripcion { get; set; }
        public string codigoPostal { get; set; }
        public long idMunicipio { get; set; }
        public decimal costoEnvio { get; set; }
        public bool estatus { get; set; } = true;
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
    }
}
