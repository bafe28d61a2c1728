/*
 * Telefono rows tied to an entity: add, update, delete by id, reads by id or by idEntidad, and a
 * check that a number is not already held by another row. Each call takes the connection to use.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioTelefono : RepositorioBase, IRepositorioTelefono
    {
        public long entityAdd(Telefono telefono, TipoConexion tipoConexion)
        {
            return agregar(telefono, tipoConexion);
        }

        public int entityRemove(long idTelefono, TipoConexion tipoConexion)
        {
            return ejecutar("DELETE FROM Telefono WHERE idTelefono = @idTelefono", new { idTelefono }, tipoConexion);
        }

        public long entityUpdate(Telefono telefono, TipoConexion tipoConexion)
        {
            return actualizar(telefono, tipoConexion);
        }

        public Telefono telefonoPorId(long idTelefono, TipoConexion tipoConexion)
        {
            return leerPrimero<Telefono>("SELECT * FROM Telefono WHERE idTelefono = @idTelefono", new { idTelefono }, tipoConexion);
        }

        public IEnumerable<Telefono> telefonosEntidad(long idEntidad, TipoConexion tipoConexion)
        {
            return leer<Telefono>("SELECT * FROM Telefono WHERE idEntidad = @idEntidad ORDER BY idTelefono", new { idEntidad }, tipoConexion);
        }

        /// <summary>
        /// -1 si otro registro ya tiene el número, 0 si no.
        /// </summary>
        public long validarTelefonoExistente(string telefono, long idTelefono, TipoConexion tipoConexion)
        {
            // The caller's own idTelefono is excluded, so an update that keeps its number is not
            // flagged. For example, phone 5 holding a number no other row has counts 0 rows and
            // returns 0, while a match on any other row gives -1.
            return primero<long>("SELECT COUNT(*) FROM Telefono WHERE telefono = @telefono AND idTelefono <> @idTelefono",
                new { telefono, idTelefono }, tipoConexion) > 0 ? -1 : 0;
        }
    }
}
