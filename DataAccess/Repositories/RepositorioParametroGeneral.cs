/*
 * Lists, updates and filters general settings stored by key.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioParametroGeneral : RepositorioBase, IRepositorioParametroGeneral
    {
        public IEnumerable<ParametroGeneral> entityList()
        {
            return leer<ParametroGeneral>("SELECT * FROM ParametroGeneral ORDER BY clave");
        }

        public long entityUpdate(ParametroGeneral parametroGeneral, TipoConexion tipoConexion)
        {
            return actualizar(parametroGeneral, tipoConexion);
        }

        public List<string> parametrosActivos()
        {
            // Returns only the keys of active settings, not their values.
            return consultar<string>("SELECT clave FROM ParametroGeneral WHERE activo = 1");
        }
    }
}
