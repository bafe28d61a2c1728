/*
 * Lists empresas, with an optional placeholder for combos, and adds or updates them.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioEmpresa : RepositorioBase, IRepositorioEmpresa
    {
        public IEnumerable<Empresa> catalogo(bool esCombo)
        {
            var lista = leer<Empresa>("SELECT * FROM Empresa ORDER BY descripcion");
            // For a combo, a SELECCIONE entry with default fields goes ahead of the sorted rows;
            // entityList passes false and gets only real rows.
            if (esCombo)
                lista.Insert(0, new Empresa { descripcion = "SELECCIONE" });
            return lista;
        }

        public long entityAdd(Empresa empresa, TipoConexion tipoConexion)
        {
            return agregar(empresa, tipoConexion);
        }

        public IEnumerable<Empresa> entityList()
        {
            return catalogo(false);
        }

        public long entityUpdate(Empresa empresa, TipoConexion tipoConexion)
        {
            return actualizar(empresa, tipoConexion);
        }
    }
}
