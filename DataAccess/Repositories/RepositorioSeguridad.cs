/*
 * Checks user credentials and permissions, and adds or removes rows in the user-to-permission
 * table. autorizar chains validacionPassword and obtenerPermisos. It returns null when the user
 * exists with that password and holds the permission, or a Mensajes text otherwise.
 */
using Common.Cache;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Dao;
using MySqlConnector;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioSeguridad : RepositorioBase, IRepositorioSeguridad
    {
        public void asignarPermiso(string usuario, string permiso)
        {
            ejecutar("INSERT INTO UsuarioPermiso (username, permiso) VALUES (@usuario, @permiso)", new { usuario, permiso });
        }

        public string autorizar(string usuario, string password, string permisoValidar)
        {
            string mensaje = validacionPassword(usuario, password);
            // The permission lookup runs only when the credentials are valid, and it always uses
            // the LOCAL connection. A wrong password returns its own message, not SIN_PERMISO.
            if (mensaje == null && !obtenerPermisos(usuario, TipoConexion.LOCAL).Contains(permisoValidar))
                mensaje = Mensajes.SIN_PERMISO;
            return mensaje;
        }

        public void eliminarPermiso(string usuario, string permiso)
        {
            ejecutar("DELETE FROM UsuarioPermiso WHERE username = @usuario AND permiso = @permiso", new { usuario, permiso });
        }

        public IEnumerable<Permiso> listaMenusPermisos(string padre)
        {
            // The null-safe <=> operator lets a null padre match rows whose padre is NULL, which
            // plain = would never match.
            return leer<Permiso>("SELECT * FROM Permiso WHERE padre <=> @padre ORDER BY descripcion", new { padre });
        }

        public string login(string usuario, string password)
        {
            try
            {
                // Only MySqlException becomes Mensajes.CONEXION; other exceptions propagate to the
                // caller.
                return new UsuarioDao().login(usuario, password) ? null : Mensajes.USUARIO_PASSWORD_INCORRECTO;
            }
            catch (MySqlException)
            {
                return Mensajes.CONEXION;
            }
        }

        public List<string> obtenerPermisos(string username, TipoConexion tipoConexion)
        {
            return consultar<string>("SELECT permiso FROM UsuarioPermiso WHERE username = @username ORDER BY permiso", new { username }, tipoConexion);
        }

        public List<string> obtenerSucursales(string usuario, TipoConexion tipoConexion)
        {
            return consultar<string>("SELECT s.descripcion FROM Usuario u JOIN Sucursal s ON s.idSucursal = u.idSucursal"
                + " WHERE u.username = @usuario ORDER BY s.descripcion", new { usuario }, tipoConexion);
        }

        public string validacionPassword(string usuario, string password)
        {
            // Null means the username and password matched at least one row.
            return primero<long>("SELECT COUNT(*) FROM Usuario WHERE username = @usuario AND password = @password",
                new { usuario, password }) > 0 ? null : Mensajes.USUARIO_PASSWORD_INCORRECTO;
        }
    }
}
