/*
 * Lists and saves brands through IRepositorioMarca, using the inherited connection mode for
 * writes. The parameterless catalogo returns the full entity list, while the esCombo overload goes
 * to the repository's catalogo.
 */
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    public class MarcaModelo : ModoConexion
    {
        IRepositorioMarca repositorioMarca;
        public MarcaModelo()
        {
            repositorioMarca = new RepositorioMarca();
        }

        public IEnumerable<Marca> catalogo()
        {
            return repositorioMarca.entityList();
        }

        public IEnumerable<Marca> catalogo(bool esCombo)
        {
            return repositorioMarca.catalogo(esCombo);
        }

        /// <summary>
        /// Inserts when idMarca is 0, otherwise updates; the repository result is narrowed to int.
        /// No internet mirror or branch movement is recorded.
        /// </summary>
        public int guardar(Marca marca)
        {
            int resultado = 0;
            if (marca.idMarca == 0)
            {
                resultado = (int)repositorioMarca.entityAdd(marca, tipoConexion);
            }
            else
            {
                resultado = (int)repositorioMarca.entityUpdate(marca, tipoConexion);
            }
            return resultado;
        }
    }
}
