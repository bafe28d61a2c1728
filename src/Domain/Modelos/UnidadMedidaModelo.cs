/*
 * Lists and saves units of measure through IRepositorioUnidadMedida, using the inherited
 * connection mode for writes. Only the esCombo catalogue is offered; the repository decides what
 * that flag changes.
 */
using System.Collections.Generic;

using Common.Entities;

using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class UnidadMedidaModelo : ModoConexion
    {
        IRepositorioUnidadMedida repositorioUnidadMedida;

        public UnidadMedidaModelo()
        {
            repositorioUnidadMedida = new RepositorioUnidadMedida();
        }

        public IEnumerable<UnidadMedida> catalogo(bool esCombo)
        {
            return repositorioUnidadMedida.catalogo(esCombo);
        }

        /// <summary>
        /// Inserts when idUnidadMedida is 0, otherwise updates; the repository result is narrowed
        /// to int. No internet mirror or branch movement is recorded.
        /// </summary>
        public int guardar(UnidadMedida unidadMedida)
        {
            int resultado = 0;
            if (unidadMedida.idUnidadMedida == 0)
            {
                resultado = (int)repositorioUnidadMedida.entityAdd(unidadMedida, tipoConexion);
            }
            else
            {
                resultado = (int)repositorioUnidadMedida.entityUpdate(unidadMedida, tipoConexion);
            }
            return resultado;
        }
    }
}
