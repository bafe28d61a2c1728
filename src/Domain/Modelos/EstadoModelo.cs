/*
 * Read-only access to states through IRepositorioEstado; none of its calls pass the inherited
 * connection mode, so the repository chooses the source.
 */
using System.Collections.Generic;

using Common.Catalogs;
using Common.Entities;

using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class EstadoModelo : ModoConexion
    {
        IRepositorioEstado repositorioEstado;
        public EstadoModelo()
        {
            repositorioEstado = new RepositorioEstado();
        }

        public IEnumerable<CatalogoEstado> catalogo()
        {
            return repositorioEstado.catalogo();
        }

        /// <summary>
        /// Narrows the list to one country; esCombo is passed through unchanged.
        /// </summary>
        public IEnumerable<CatalogoEstado> catalogo(int idPais, bool esCombo)
        {
            return repositorioEstado.catalogo(idPais, esCombo);
        }

        public Estado estadoPorId(int idEstado)
        {
            return repositorioEstado.estadoPorId(idEstado);
        }
    }
}
