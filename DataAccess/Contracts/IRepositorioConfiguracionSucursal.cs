/*
 * Declares the ConfiguracionSucursal repository: add and update through a chosen connection, and a
 * read by codigo string and sucursal id.
 */
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioConfiguracionSucursal
    {
        long entityAdd(ConfiguracionSucursal configuracionSucursal, TipoConexion tipoConexion);
        long entityUpdate(ConfiguracionSucursal configuracionSucursal, TipoConexion tipoConexion);
        /// <summary>
        /// Despite the PorId suffix, the lookup key is a codigo string together with idSucursal.
        /// </summary>
        ConfiguracionSucursal obtenerConfiguracionPorId(string codigo, long idSucursal);
    }
}
