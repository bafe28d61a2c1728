/*
 * Reads and saves the equipment type and reads the server entry, the mail configuration for a code
 * and the mail addresses of a branch. No call here passes tipoConexion, so the inherited setting
 * has no effect on this class.
 */
namespace Domain.Models
{
    using Common.Entities;
    using DataAccess.Contracts;
    using DataAccess.Repositories;
    using System.Collections.Generic;

    public class ConfiguracionModelo : ModoConexion
    {
        private IRepositorioConfiguracion repositorioConfiguracion;

        public ConfiguracionModelo()
        {
            this.repositorioConfiguracion = new RepositorioConfiguracion();
        }
        public TipoEquipo obtenerTipoEquipo()
        {
            return repositorioConfiguracion.obtenerTipoEquipo();
        }
        public TipoEquipo obtenerServidor()
        {
            return repositorioConfiguracion.obtenerServidor();
        }
        public int guardarTipoEquipo(TipoEquipo tipoEquipo)
        {
            // idTipoEquipo 0 routes to guardarTipoEquipo and any other value routes to
            // actualizarTipoEquipo; the repository's int is returned as is.
            if (tipoEquipo.idTipoEquipo == 0)
            {
                return repositorioConfiguracion.guardarTipoEquipo(tipoEquipo);
            }
            else
            {
                return repositorioConfiguracion.actualizarTipoEquipo(tipoEquipo);
            }
        }
        /// <summary>
        /// The mail configuration is looked up by a code string.
        /// </summary>
        public ConfiguracionCorreo configuracionCorreo(string codigo)
        {
            return repositorioConfiguracion.configuracionCorreo(codigo);
        }
        /// <summary>
        /// Returns the mail entries for the branch as a List.
        /// </summary>
        public List<CorreoSucursal> correosSucursal(long idSucursal)
        {
            return repositorioConfiguracion.correosSucursal(idSucursal);
        }
    }
}
