/*
 * Catalog upkeep for Marca: insert, update, a full list ordered by id, and a combo list built by
 * ConsultaCombo.sql.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioMarca : RepositorioBase, IRepositorioMarca
    {
        public IEnumerable<Marca> catalogo(bool esCombo)
        {
            // esCombo is passed as a parameter for the generated SQL to use.
            return leer<Marca>(ConsultaCombo.sql("Marca"), new { esCombo });
        }

        public long entityAdd(Marca marca, TipoConexion tipoConexion)
        {
            return agregar(marca, tipoConexion);
        }

        public IEnumerable<Marca> entityList()
        {
            return leer<Marca>("SELECT * FROM Marca ORDER BY idMarca");
        }

        public long entityUpdate(Marca marca, TipoConexion tipoConexion)
        {
            return actualizar(marca, tipoConexion);
        }
    }
}
