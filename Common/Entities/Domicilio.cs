/*
 * Data-only address row where movimientoSucursal is created and estatus defaults to true. persona
 * starts null, and idColonia is a bare id rather than an object.
 */
namespace Common.Entities
{
    public class Domicilio
    {
        public Persona persona { get; set; }
        public long idDomicilio { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
        public string calle { get; set; }
        public string numeroExterior { get; set; }
        public string numeroInterior { get; set; }
        public string codigoPostal { get; set; }
        public long idColonia { get; set; }
        public bool estatus { get; set; } = true;
    }
}
