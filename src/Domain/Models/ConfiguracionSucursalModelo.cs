using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class ConfiguracionSucursalModelo : ModoConexion
    {
        IRepositorioConfiguracionSucursal repositorioConfiguracionSucursal;
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfiguracionSucursalModelo()
        {
            repositorioConfiguracionSucursal = new RepositorioConfiguracionSucursal();
        }

        ///<summary>
        ///Método que devuelve la informacion de la conf deseada por su id
        ///</summary>
        public ConfiguracionSucursal obtenerConfiguracionPorId(string codigo,long idSucursal)
        {
            return repositorioConfiguracionSucursal.obtenerConfiguracionPorId(codigo, idSucursal);
        }

        ///<summary>
        ///Guarda o actualiza un registro en la Base de datos
        ///</summary>
        public long guardar(ConfiguracionSucursal configuracionSucursal)
        {
            // An id of 0 marks a configuration not yet stored, so it is inserted. Any other id
            // updates the existing row. Either way the repository's long result is returned
            // unchanged.
            if (configuracionSucursal.idConfiguracionSucursal == 0)
                return repositorioConfiguracionSucursal.entityAdd(configuracionSucursal, tipoConexion);
            else
                return repositorioConfiguracionSucursal.entityUpdate(configuracionSucursal, tipoConexion);
        }
    }
}
