/*
 * Defines access to ProveedorProducto links between a proveedor, a producto and a sucursal. Every
 * member takes a TipoConexion.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioProveedorProducto
    {
        long entityAdd(ProveedorProducto proveedorProducto, TipoConexion tipoConexion);
        /// <summary>
        /// Removes by idProveedorProducto alone and returns an int.
        /// </summary>
        int entityRemove(long idProveedorProducto, TipoConexion tipoConexion);
        long entityUpdate(ProveedorProducto proveedorProducto, TipoConexion tipoConexion);
        IEnumerable<CatalogoProveedor> proveedoresProducto(long idProducto, bool esCombo, long idSucursal, TipoConexion tipoConexion);
        ProveedorProducto proveedorProductoPorId(long idProveedorProducto, TipoConexion tipoConexion);
        /// <summary>
        /// Takes the link's own id together with the proveedor, producto and sucursal ids, and
        /// returns a long rather than a bool.
        /// </summary>
        long validarProveedorExistente(long idProveedorProducto, long idProveedor, long idProducto, long idSucursal, TipoConexion tipoConexion);
    }
}
