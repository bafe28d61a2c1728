/*
 * Reads the user row matching both credentials and, only on a match, loads the session cache from
 * two other repositories; a failed login leaves the cache as it was. cambiarpassword only sets the
 * cambiarPassword flag on one user row.
 */
using Common.Cache;
using Common.Entities;
using DataAccess.Repositories;

namespace DataAccess.Dao
{
    /// <summary>
    /// Inicio de sesión compartido por UsuarioModelo_ y SeguridadModelo: con usuario y contraseña válidos llena UsuarioLoginCache.
    /// </summary>
    public class UsuarioDao : RepositorioBase
    {
        public bool cambiarpassword(long idUsuario)
        {
            return ejecutar("UPDATE Usuario SET cambiarPassword = 1 WHERE idUsuario = @idUsuario", new { idUsuario }) > 0;
        }

        public bool login(string usuario, string password)
        {
            Usuario encontrado = leerPrimero<Usuario>("SELECT * FROM Usuario WHERE username = @usuario AND password = @password",
                new { usuario, password });
            if (encontrado == null)
                return false;
            UsuarioLoginCache.username = encontrado.username;
            // A user row without sucursal gives idSucursal 0 to the lookup.
            UsuarioLoginCache.sucursalActual = new RepositorioSucursal().sucursalPorId(encontrado.sucursal?.idSucursal ?? 0);
            UsuarioLoginCache.parametrosActivos = new RepositorioParametroGeneral().parametrosActivos();
            return true;
        }
    }
}
