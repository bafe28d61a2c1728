/*
 * Unit-of-measure repository: catalogo reads the UnidadMedida table through the shared combo
 * query, while add and update go through RepositorioBase on the connection given.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioUnidadMedida : RepositorioBase, IRepositorioUnidadMedida
    {
        public IEnumerable<UnidadMedida> catalogo(bool esCombo)
        {
            // Reads only rows with estatus 1, ordered by id. When esCombo is true, a 'Seleccione'
            // row with id 0 is added.
            return leer<UnidadMedida>(ConsultaCombo.sql("UnidadMedida"), new { esCombo });
        }

        public long entityAdd(UnidadMedida unidadMedida, TipoConexion tipoConexion)
        {
            return agregar(unidadMedida, tipoConexion);
        }

        public long entityUpdate(UnidadMedida unidadMedida, TipoConexion tipoConexion)
        {
            return actualizar(unidadMedida, tipoConexion);
        }
    }
}
