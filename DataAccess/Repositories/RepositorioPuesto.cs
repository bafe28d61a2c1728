/*
 * Job positions: catalogo returns every position ordered by description, and for combos it puts a
 * "SELECCIONE" entry first; entityList returns the plain list.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioPuesto : RepositorioBase, IRepositorioPuesto
    {
        public IEnumerable<Puesto> catalogo(bool esCombo)
        {
            var lista = leer<Puesto>("SELECT * FROM Puesto ORDER BY descripcion");
            if (esCombo)
                lista.Insert(0, new Puesto { descripcion = "SELECCIONE" });
            return lista;
        }

        public long entityAdd(Puesto puesto, TipoConexion tipoConexion)
        {
            return agregar(puesto, tipoConexion);
        }

        public IEnumerable<Puesto> entityList()
        {
            return catalogo(false);
        }

        public long entityUpdate(Puesto puesto, TipoConexion tipoConexion)
        {
            return actualizar(puesto, tipoConexion);
        }
    }
}
