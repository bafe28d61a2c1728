/*
 * Category data access: a combo-ready list built by ConsultaCombo.sql, the full list ordered by
 * key, and insert and update.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioCategoria : RepositorioBase, IRepositorioCategoria
    {
        public IEnumerable<Categoria> catalogo(bool esCombo)
        {
            // The combo flag goes to the query as a parameter rather than changing the SQL text
            // here.
            return leer<Categoria>(ConsultaCombo.sql("Categoria"), new { esCombo });
        }

        public long entityAdd(Categoria categoria, TipoConexion tipoConexion)
        {
            return agregar(categoria, tipoConexion);
        }

        public IEnumerable<Categoria> entityList()
        {
            return leer<Categoria>("SELECT * FROM Categoria ORDER BY idCategoria");
        }

        public long entityUpdate(Categoria categoria, TipoConexion tipoConexion)
        {
            return actualizar(categoria, tipoConexion);
        }
    }
}
