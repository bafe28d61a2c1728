/*
 * User record with username and password strings, permisos and sucursales lists, an atiende string
 * and a Sucursal; empleado and movimientoSucursal start as new objects, while permisos, sucursales
 * and sucursal start null.
 */
using System.Collections.Generic;

namespace Common.Entities
{
    public class Usuario
    {
        public long idUsuario { get; set; }
        public Empleado empleado { get; set; } = new Empleado();
        public MovimientoSucursal movimientoSucursal { get; set; } = new MovimientoSucursal();
        public List<string> permisos { get; set; }
        public string username { get; set; }
        public List<string> sucursales { get; set; }
        public string password { get; set; }
        public string atiende { get; set; }
        public Sucursal sucursal { get; set; }
    }
}
