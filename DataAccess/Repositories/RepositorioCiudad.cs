/*
 * City lookups: all cities, the active cities of one state for a combo, and one city by key, plus
 * insert and update.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioCiudad : RepositorioBase, IRepositorioCiudad
    {
        public IEnumerable<Ciudad> catalogo()
        {
            // Reads only key and description, across every state and status, ordered by
            // description.
            return leer<Ciudad>("SELECT idCiudad, descripcion FROM Ciudad ORDER BY descripcion");
        }

        public IEnumerable<Ciudad> catalogo(long idEstado, bool esCombo)
        {
            // The extra condition limits the combo query to the state's cities with estatus 1.
            return leer<Ciudad>(ConsultaCombo.sql("Ciudad", "idEstado = @idEstado AND estatus = 1"), new { idEstado, esCombo });
        }

        public Ciudad ciudadPorId(long idCiudad)
        {
            return leerPrimero<Ciudad>("SELECT * FROM Ciudad WHERE idCiudad = @idCiudad", new { idCiudad });
        }

        public long entityAdd(Ciudad ciudad, TipoConexion tipoConexion)
        {
            return agregar(ciudad, tipoConexion);
        }

        public long entityUpdate(Ciudad ciudad, TipoConexion tipoConexion)
        {
            return actualizar(ciudad, tipoConexion);
        }
    }
}
