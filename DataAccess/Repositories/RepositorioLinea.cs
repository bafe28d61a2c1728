/*
 * Catalog upkeep for Linea: insert, update, a full list ordered by id, and a combo list built by
 * ConsultaCombo.sql.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioLinea : RepositorioBase, IRepositorioLinea
    {
        public IEnumerable<Linea> catalogo(bool esCombo)
        {
            // esCombo is passed as a parameter for the generated SQL to use.
            return leer<Linea>(ConsultaCombo.sql("Linea"), new { esCombo });
        }

        public long entityAdd(Linea linea, TipoConexion tipoConexion)
        {
            return agregar(linea, tipoConexion);
        }

        public IEnumerable<Linea> entityList()
        {
            return leer<Linea>("SELECT * FROM Linea ORDER BY idLinea");
        }

        public long entityUpdate(Linea linea, TipoConexion tipoConexion)
        {
            return actualizar(linea, tipoConexion);
        }
    }
}
