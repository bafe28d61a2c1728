/*
 * Declares the MaterialDaniado repository: lookup by example, guardar and update, a listing by
 * date range and an existence check by origin id. Every member takes a TipoConexion.
 */
using System;
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioMaterialDaniado
    {
        MaterialDaniado buscar(MaterialDaniado materialDaniado, TipoConexion tipoConexion);
        long entityUpdate(MaterialDaniado materialDaniado, TipoConexion tipoConexion);
        /// <summary>
        /// guardar returns an int, while entityUpdate returns a long.
        /// </summary>
        int guardar(MaterialDaniado materialDaniado, TipoConexion tipoConexion);
        IEnumerable<CatalogoMaterialDaniado> obtenerMaterialDaniado(DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion);
        /// <summary>
        /// Keyed by idOrigen, and answers with an int.
        /// </summary>
        int validarExistenciaMaterialDaniado(long idOrigen, TipoConexion tipoConexion);
    }
}
