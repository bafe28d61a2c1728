/*
 * Declares the Colonia repository. The two catalogo overloads return CatalogoColonia rows without
 * a TipoConexion, and coloniaPorId, add and update take one.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioColonia
    {
        IEnumerable<CatalogoColonia> catalogo();
        IEnumerable<CatalogoColonia> catalogo(long idMunicipio, bool esCombo);
        Colonia coloniaPorId(long idColonia, TipoConexion tipoConexion);
        long entityAdd(Colonia colonia, TipoConexion tipoConexion);
        long entityUpdate(Colonia colonia, TipoConexion tipoConexion);
        /// <summary>
        /// Takes a distance in kilometres as a double and returns a ParametroColonia.
        /// </summary>
        ParametroColonia parametrosColonia(double kilometros, TipoConexion tipoConexion);
    }
}
