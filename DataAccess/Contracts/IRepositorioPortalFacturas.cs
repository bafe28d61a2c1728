/*
 * Defines access to PortalFacturas schedules and the related product data. buscarProgramacion and
 * productosProgramacion take a connection parameter named remota, and the other three take one
 * named local.
 */
using System.Collections.Generic;
using Common.Contpaqi;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioPortalFacturas
    {
        bool actualizarComentarios(PortalFacturas programacion, TipoConexion local);
        List<PortalFacturas> buscarProgramacion(long idSucursal, EstatusCfdi estatus, TipoConexion remota);
        /// <summary>
        /// Takes the whole list plus a ConfiguracionContpaqi, and returns a list of PortalFacturas.
        /// </summary>
        List<PortalFacturas> guardarProgramacion(List<PortalFacturas> listaProgramacion, ConfiguracionContpaqi configuracion, TipoConexion local);
        /// <summary>
        /// Takes the List&lt;ProductoContpaqi&gt; that productosProgramacion returns, so the two
        /// can be called in that order for the same PortalFacturas.
        /// </summary>
        PortalFacturas procesarInformacionElemento(PortalFacturas programacion, List<ProductoContpaqi> productosContpaqi, TipoConexion local);
        List<ProductoContpaqi> productosProgramacion(PortalFacturas programacion, TipoConexion remota);
    }
}
