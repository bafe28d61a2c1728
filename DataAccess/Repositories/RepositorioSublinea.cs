/*
 * Sublinea catalogue access built on the shared base repository helpers, offering a combo query,
 * an insert, an update and a full listing ordered by id.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioSublinea : RepositorioBase, IRepositorioSublinea
    {
        public IEnumerable<Sublinea> catalogo(bool esCombo)
        {
            // The query text comes from ConsultaCombo for the Sublinea table, and esCombo is
            // passed as a query parameter rather than handled here.
            return leer<Sublinea>(ConsultaCombo.sql("Sublinea"), new { esCombo });
        }

        public long entityAdd(Sublinea sublinea, TipoConexion tipoConexion)
        {
            return agregar(sublinea, tipoConexion);
        }

        public IEnumerable<Sublinea> entityList()
        {
            return leer<Sublinea>("SELECT * FROM Sublinea ORDER BY idSublinea");
        }

        public long entityUpdate(Sublinea sublinea, TipoConexion tipoConexion)
        {
            return actualizar(sublinea, tipoConexion);
        }
    }
}
