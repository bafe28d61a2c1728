/*
 * Lists and saves purchase units through IRepositorioUnidadCompra, using the inherited connection
 * mode for writes. Only the esCombo catalogue is offered; the repository decides what that flag
 * changes.
 */
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    public class UnidadCompraModelo : ModoConexion
    {
        IRepositorioUnidadCompra repositorioUnidadCompra;
        public UnidadCompraModelo()
        {
            repositorioUnidadCompra = new RepositorioUnidadCompra();
        }

        public IEnumerable<UnidadCompra> catalogo(bool esCombo)
        {
            return repositorioUnidadCompra.catalogo(esCombo);
        }

        /// <summary>
        /// Inserts when idUnidadCompra is 0, otherwise updates; the repository result is narrowed
        /// to int. No internet mirror or branch movement is recorded.
        /// </summary>
        public int guardar(UnidadCompra unidadCompra)
        {
            int resultado = 0;
            if (unidadCompra.idUnidadCompra == 0)
            {
                resultado = (int)repositorioUnidadCompra.entityAdd(unidadCompra, tipoConexion);
            }
            else
            {
                resultado = (int)repositorioUnidadCompra.entityUpdate(unidadCompra, tipoConexion);
            }
            return resultado;
        }
    }
}
