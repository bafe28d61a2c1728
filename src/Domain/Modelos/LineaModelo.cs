/*
 * Lists and saves product lines through IRepositorioLinea, using the inherited connection mode for
 * writes. The parameterless catalogo returns the full entity list, while the esCombo overload goes
 * to the repository's catalogo.
 */
using System.Collections.Generic;

using Common.Entities;

using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class LineaModelo : ModoConexion
    {
        IRepositorioLinea repositorioLinea;
        public LineaModelo()
        {
            repositorioLinea = new RepositorioLinea();
        }

        public IEnumerable<Linea> catalogo()
        {
            return repositorioLinea.entityList();
        }

        public IEnumerable<Linea> catalogo(bool esCombo)
        {
            return repositorioLinea.catalogo(esCombo);
        }

        /// <summary>
        /// Inserts when idLinea is 0, otherwise updates; the repository result is narrowed to int.
        /// No internet mirror or branch movement is recorded.
        /// </summary>
        public int guardar(Linea linea)
        {
            int resultado = 0;
            if (linea.idLinea == 0)
            {
                resultado = (int)repositorioLinea.entityAdd(linea, tipoConexion);
            }
            else
            {
                resultado = (int)repositorioLinea.entityUpdate(linea, tipoConexion);
            }
            return resultado;
        }
    }
}
