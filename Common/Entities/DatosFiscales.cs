/*
 * Data-only fiscal record. Its movimientoSucursal is created on construction, but pais, estado,
 * ciudad and municipio are object references left null, while colonia is only a string. It holds
 * up to three correo fields and the address parts as strings.
 */
namespace Common.Entities
{
    public class DatosFiscales
    {
        public long idCliente { get; set; }
        public long idDatosFiscales { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
        public string nombreRazonSocial { get; set; }
        public string rfc { get; set; }
        public string regimenFiscal { get; set; }
        public string usoCfdi { get; set; }
        public string correo { get; set; }
        public string correo2 { get; set; }
        public string correo3 { get; set; }
        public Pais pais { get; set; }
        public string codigoPostal { get; set; }
        public Estado estado { get; set; }
        public Ciudad ciudad { get; set; }
        public string colonia { get; set; }
        public string calle { get; set; }
        public string numeroExterior { get; set; }
        public string numeroInterior { get; set; }
        public Municipio municipio { get; set; }
        public string telefono { get; set; }
    }
}
