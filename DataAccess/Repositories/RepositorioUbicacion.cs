/*
 * Ubicacion catalogue access: a combo query, insert, update, full listing by id, lookup by id, and
 * a check for a clave already used within a branch.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioUbicacion : RepositorioBase, IRepositorioUbicacion
    {
        public IEnumerable<Ubicacion> catalogo(bool esCombo)
        {
            // The query text comes from ConsultaCombo for Ubicacion, and esCombo goes in as a
            // parameter.
            return leer<Ubicacion>(ConsultaCombo.sql("Ubicacion"), new { esCombo });
        }

        public long entityAdd(Ubicacion ubicacion, TipoConexion tipoConexion)
        {
            return agregar(ubicacion, tipoConexion);
        }

        public IEnumerable<Ubicacion> entityList()
        {
            return leer<Ubicacion>("SELECT * FROM Ubicacion ORDER BY idUbicacion");
        }

        public long entityUpdate(Ubicacion ubicacion, TipoConexion tipoConexion)
        {
            return actualizar(ubicacion, tipoConexion);
        }

        public Ubicacion ubicacionPorId(long idUbicacion, TipoConexion tipoConexion)
        {
            return leerPrimero<Ubicacion>("SELECT * FROM Ubicacion WHERE idUbicacion = @idUbicacion", new { idUbicacion }, tipoConexion);
        }

        public bool validarClaveExistente(string claveUbicacion, long idSucursal, TipoConexion tipoConexion)
        {
            // True when any row in that branch has the clave. No id is excluded, so an existing
            // ubicacion keeping its own clave also yields true. The same clave in another branch
            // does not count.
            return primero<long>("SELECT COUNT(*) FROM Ubicacion WHERE claveUbicacion = @claveUbicacion AND idSucursal = @idSucursal",
                new { claveUbicacion, idSucursal }, tipoConexion) > 0;
        }
    }
}
