/*
 * Declares the printer configuration repository. Printers are listed per machine name, and removal
 * is keyed by a configuration id plus an elementoImpresion string. Only add and update take a
 * TipoConexion.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioConfiguracionImpresoras
    {
        /// <summary>
        /// Returns a bool and takes no TipoConexion, unlike entityAdd and entityUpdate.
        /// </summary>
        bool eliminiarImpresora(long idConfiguracion, string elementoImpresion);
        long entityAdd(ConfiguracionImpresoras configuracionImpresoras, TipoConexion tipoConexion);
        long entityUpdate(ConfiguracionImpresoras configuracionImpresoras, TipoConexion tipoConexion);
        IEnumerable<ConfiguracionImpresoras> impresorasEquipo(string nombreEquipo);
    }
}
