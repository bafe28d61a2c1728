/*
 * Read-only lookups over Estado: an unfiltered list ordered by description, a per-country list
 * built by ConsultaCombo.sql, and a single state by id.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioEstado : RepositorioBase, IRepositorioEstado
    {
        public IEnumerable<CatalogoEstado> catalogo()
        {
            return leer<CatalogoEstado>("SELECT idEstado, descripcion FROM Estado ORDER BY descripcion");
        }

        public IEnumerable<CatalogoEstado> catalogo(long idPais, bool esCombo)
        {
            // esCombo is sent as a query parameter next to idPais; the SQL that ConsultaCombo.sql
            // produces decides how it is used.
            return leer<CatalogoEstado>(ConsultaCombo.sql("Estado", "idPais = @idPais"), new { idPais, esCombo });
        }

        public Estado estadoPorId(long idEstado)
        {
            return leerPrimero<Estado>("SELECT * FROM Estado WHERE idEstado = @idEstado", new { idEstado });
        }
    }
}
