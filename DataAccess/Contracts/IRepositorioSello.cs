/*
 * Defines queries and a save for EstructuraSucursal and EstructuraCarpetas entries, filtered by
 * padre, nivelPadre or codigo strings. No member takes a TipoConexion.
 */
using System.Collections.Generic;
using Common.Entities;

namespace DataAccess.Contracts
{
    public interface IRepositorioSello
    {
        List<EstructuraSucursal> filtroEstructuraSucursal(string filtro, string codigoPrincipal);
        EstructuraSucursal guardarEstructuraSucursal(EstructuraSucursal estructuraSucursal);
        List<EstructuraCarpetas> obtenerEstructura(string nivelPadre);
        List<EstructuraSucursal> obtenerEstructuraSucursal(string sucursal, string padre);
        /// <summary>
        /// This overload of obtenerEstructuraSucursal takes a single codigo and returns one
        /// EstructuraSucursal instead of a list.
        /// </summary>
        EstructuraSucursal obtenerEstructuraSucursal(string codigo);
    }
}
