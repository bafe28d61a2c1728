using System.Collections.Generic;
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class PaisModelo : ModoConexion
    {
        private IRepositorioPais repositorioPais;

        /// <summary>
        /// Construsctor base para PaisModelo
        /// </summary>
        public PaisModelo()
        {
            this.repositorioPais = new RepositorioPais();
        }

        /// <summary>
        /// Listad de paises.
        /// </summary>
        /// <param name="esCombo"></param>
        /// <param name="nacionalidad">Nacionalidad para mostrar los paises con esa nacionalidad o el pais</param>
        /// <returns>regresa un IEnumerable con el listado</returns>
        public IEnumerable<Pais> catalogo(bool esCombo, string nacionalidad = "Seleccione")
        {
            // No tipoConexion is passed. Both arguments reach the repository as given, with
            // "Seleccione" as the default nacionalidad.
            return repositorioPais.catalogo(esCombo, nacionalidad);
        }
    }
}
