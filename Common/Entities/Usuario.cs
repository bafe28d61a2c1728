using System.Collections.Generic;

namespace Common.Entities
{
    public class Usuario
    {
        public long idUsuario { get; set; }
        public Empleado empleado { get; set; }
        public MovimientoSucursal movimientoSucursal { get; set; }
        public List<string> permisos { get; set; }
        public string username { get; set; }
        public List<string> sucursales { get; set; }
    }
}
