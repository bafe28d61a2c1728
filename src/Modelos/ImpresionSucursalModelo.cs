using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    /// <summary>
    /// Modelo de ImpresionSucursal
    /// </summary>
    public class ImpresionSucursalModelo : ModoConexion
    {
        #region Atributos
        /// <summary>
        /// Interfaz que contiene el contrato de las funciones a utilizar para el acceso a datos de la entidad ImpresionSucursal.
        /// </summary>
        private IRepositorioImpresionSucursal repositorioImpresionSucursal;
        #endregion Atributos

        #region Constructores
        /// <summary>
        /// Constructor vacío
        /// </summary>
        public ImpresionSucursalModelo()
        {
            repositorioImpresionSucursal = new RepositorioImpresionSucursal();
        }
        #endregion Constructores

        #region Métodos

        /// <summary>
        /// Obtiene los datos de impresion de la sucursal actual
        /// </summary>
        /// <param name="idSucursal">ID de la sucursal actual</param>
        /// <returns>Entidad con los datos de impresion de la sucursal</returns>
        public ImpresionSucursal datosImpresionSucursal(long idSucursal)
        {
            // No connection is passed, so only actualizar depends on tipoConexion.
            return repositorioImpresionSucursal.datosImpresionSucursal(idSucursal);
        }

        /// <summary>
        /// Modifica los datos de impresion de la sucursal.
        /// </summary>
        /// <param name="impresionSucursal">Entidad de tipo ImpresionSucursal.</param>
        /// <returns>Número de filas modificadas</returns>
        public long actualizar(ImpresionSucursal impresionSucursal)
        {
            // Uses the instance connection, which keeps the enum's default unless the caller sets
            // it.
            return repositorioImpresionSucursal.entityUpdate(impresionSucursal, this.tipoConexion);
        }
        #endregion Métodos
    }
}
