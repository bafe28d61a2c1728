/*
 * Defines access to Proveedor records and their products. catalogo takes no TipoConexion.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioProveedor
    {
        IEnumerable<CatalogoProveedor> catalogo(bool esCombo);
        long entityAdd(Proveedor proveedor, TipoConexion tipoConexion);
        long entityUpdate(Proveedor proveedor, TipoConexion tipoConexion);
        /// <summary>
        /// Returns object. The regresaTabla flag is passed with the ids, so callers must cast the
        /// result to the type they expect.
        /// </summary>
        object productosProveedor(long idProveedor, long idSucursal, bool regresaTabla, TipoConexion tipoConexion);
        Proveedor proveedorPorId(long idProveedor, TipoConexion tipoConexion);
    }
}
