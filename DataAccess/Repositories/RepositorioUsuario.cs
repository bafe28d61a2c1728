/*
 * Usuario access: insert, update, listing by username, lookup by id, updates of the atiende and
 * password fields, and usernames filtered by employee puesto.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioUsuario : RepositorioBase, IRepositorioUsuario
    {
        public bool actualizarAtiende(long idUsuario, string atiende)
        {
            return ejecutar("UPDATE Usuario SET atiende = @atiende WHERE idUsuario = @idUsuario", new { idUsuario, atiende }) > 0;
        }

        public bool actualizarPassword(long idUsuario, string password)
        {
            // The new password and the cleared cambiarPassword flag are written in the same
            // statement.
            return ejecutar("UPDATE Usuario SET password = @password, cambiarPassword = 0 WHERE idUsuario = @idUsuario", new { idUsuario, password }) > 0;
        }

        public long entityAdd(Usuario usuario, TipoConexion tipoConexion)
        {
            return agregar(usuario, tipoConexion);
        }

        public IEnumerable<Usuario> entityList()
        {
            return leer<Usuario>("SELECT * FROM Usuario ORDER BY username");
        }

        public long entityUpdate(Usuario usuario, TipoConexion tipoConexion)
        {
            return actualizar(usuario, tipoConexion);
        }

        public Usuario usuarioPorId(long idUsuario, TipoConexion tipoConexion)
        {
            return leerPrimero<Usuario>("SELECT * FROM Usuario WHERE idUsuario = @idUsuario", new { idUsuario }, tipoConexion);
        }

        public IEnumerable<string> usuariosPorPuesto(List<int> puestos, bool esCombo)
        {
            // The join to Empleado means users without a matching employee are never listed. The
            // puestos list is passed whole as the IN parameter, and the result is sorted by
            // username.
            var lista = consultar<string>("SELECT u.username FROM Usuario u JOIN Empleado e ON e.idEmpleado = u.idEmpleado"
                + " WHERE e.idPuesto IN @puestos ORDER BY u.username", new { puestos });
            // For a combo, "SELECCIONE" goes first, ahead of the sorted names.
            if (esCombo)
                lista.Insert(0, "SELECCIONE");
            return lista;
        }
    }
}
