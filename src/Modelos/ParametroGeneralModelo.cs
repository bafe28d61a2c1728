using System.Collections.Generic;
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    /// <summary>
    /// Modelo que contiene los datos de parámetros generales.
    /// </summary>
    public class ParametroGeneralModelo : ModoConexion
    {
        #region Atributos
        IRepositorioParametroGeneral repositorioParametroGeneral;
        #endregion

        #region Constructores
        public ParametroGeneralModelo()
        {
            this.repositorioParametroGeneral = new RepositorioParametroGeneral();
        }
        #endregion
        #region Metodos
        /// <summary>
        /// Obtiene el catalogo de la entidad
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ParametroGeneral> catalogo()
        {
            // entityList takes no connection, so tipoConexion does not affect this read.
            return repositorioParametroGeneral.entityList();
        }

        public long actualizar(ParametroGeneral parametroGeneral)
        {
            // The only method here that depends on tipoConexion.
            return repositorioParametroGeneral.entityUpdate(parametroGeneral, this.tipoConexion);
        }

        /// <summary>
        /// Obtiene los parámetros activos de la tabla ParametroGeneral
        /// </summary>
        /// <returns>Lista con los parámetros activos</returns>
        public List<string> parametrosActivos()
        {
            // Takes no connection; the result comes from the repository's own default.
            return this.repositorioParametroGeneral.parametrosActivos();
        }
        #endregion
    }
}
