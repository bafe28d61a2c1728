/*
 * Lists and saves sublines through IRepositorioSublinea, using the inherited connection mode for
 * writes. The parameterless catalogo returns the full entity list, while the esCombo overload goes
 * to the repository's catalogo.
 */
using System.Collections.Generic;

using Common.Entities;

using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class SublineaModelo : ModoConexion
    {
        IRepositorioSublinea repositorioSublinea;
        public SublineaModelo()
        {
            repositorioSublinea = new RepositorioSublinea();
        }

        public IEnumerable<Sublinea> catalogo()
        {
            return repositorioSublinea.entityList();
        }

        public IEnumerable<Sublinea> catalogo(bool esCombo)
        {
            return repositorioSublinea.catalogo(esCombo);
        }

        /// <summary>
        /// Inserts when idSublinea is 0, otherwise updates; the repository result is narrowed to
        /// int. No internet mirror or branch movement is recorded here.
        /// </summary>
        public int guardar(Sublinea sublinea)
        {
            int resultado = 0;
            if (sublinea.idSublinea == 0)
            {
                resultado = (int)repositorioSublinea.entityAdd(sublinea, tipoConexion);
            }
            else
            {
                resultado = (int)repositorioSublinea.entityUpdate(sublinea, tipoConexion);
            }
            return resultado;
        }
    }
}
