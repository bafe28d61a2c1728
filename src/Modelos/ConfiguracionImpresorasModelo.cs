using System.Collections.Generic;
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{

    /// <summary>
    /// Modelo de ConfiguracionImpresoras.
    /// </summary>
    public class ConfiguracionImpresorasModelo : ModoConexion
    {
        #region Atributos
        /// <summary>
        /// Interfaz que contiene el contrato de las funciones a utilizar para el acceso a datos de la entidad ConfiguracionImpresoras.
        /// </summary>
        private IRepositorioConfiguracionImpresoras repositorioConfiguracionImpresoras;
        #endregion Atributos

        #region Constructores
        /// <summary>
        /// Constructor vacío
        /// </summary>
        public ConfiguracionImpresorasModelo()
        {
            // tipoConexion stays at the enum's default until the caller sets it.
            repositorioConfiguracionImpresoras = new RepositorioConfiguracionImpresoras();
        }
        #endregion Constructores

        #region Métodos
        /// <summary>
        /// Modifica la información del ConfiguracionImpresoras.
        /// </summary>
        /// <param name="configuracionImpresoras">Entidad de tipo ConfiguracionImpresoras.</param>
        /// <returns>Filas afectadas por la consulta.</returns>
        public int guardar(ConfiguracionImpresoras configuracionImpresoras)
        {
            int resultado = 0;

            // An id of 0 inserts and any other id updates. Either long result is cast to int
            // unchecked, so values above int.MaxValue wrap.
            if (configuracionImpresoras.idConfiguracion == 0)
                resultado = (int)repositorioConfiguracionImpresoras.entityAdd(configuracionImpresoras, this.tipoConexion);
            else
                resultado = (int)repositorioConfiguracionImpresoras.entityUpdate(configuracionImpresoras, this.tipoConexion);

            return resultado;
        }

        /// <summary>
        /// Obtiene las impresoras de una equipo
        /// </summary>
        /// <param name="nombreEquipo">Nombre del equipo para obtener sus impresoras</param>
        /// <returns>Lista con las impresoras</returns>
        public IEnumerable<ConfiguracionImpresoras> impresorasEquipo(string nombreEquipo)
        {
            // No connection is passed, so setting tipoConexion on this instance has no effect
            // here.
            return repositorioConfiguracionImpresoras.impresorasEquipo(nombreEquipo);
        }

        /// <summary>
        /// Función que se encarga de eliminar una impresora de la tabla.
        /// </summary>
        /// <param name="idConfiguracion">ID de la impresora.</param>
        /// <param name="elementoImpresion">Elemento de impresión de la impresora.</param>
        /// <returns>True si la eliminación se realizo sin errores, false en caso contrario.</returns>
        public bool eliminiarImpresora(int idConfiguracion, string elementoImpresion)
        {
            // No connection is passed, so setting tipoConexion has no effect. Both the id and
            // elementoImpresion are sent to the repository.
            return repositorioConfiguracionImpresoras.eliminiarImpresora(idConfiguracion, elementoImpresion);
        }
        #endregion Métodos
    }
}
