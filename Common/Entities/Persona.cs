/*
 * Person record with name and both surnames; its address list and movement record are created at
 * construction, so neither starts null.
 */
using System.Collections.Generic;

namespace Common.Entities
{
    public class Persona
    {
        public long idPersona { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
        public List<Domicilio> domicilios { get; set; } = new List<Domicilio>();
        public string nombre { get; set; }
        public string apellidoPaterno { get; set; }
        public string apellidoMaterno { get; set; }
    }
}
