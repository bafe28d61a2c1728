/*
 * Links between suppliers, products and branches. Links are added, updated and removed by id, and
 * checked for duplicates before saving. They are also listed per product and branch, with the
 * supplier's display name taken from RepositorioProveedor.CATALOGO.
 */
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioProveedorProducto : RepositorioBase, IRepositorioProveedorProducto
    {
        public long entityAdd(ProveedorProducto proveedorProducto, TipoConexion tipoConexion)
        {
            return agregar(proveedorProducto, tipoConexion);
        }

        public int entityRemove(long idProveedorProducto, TipoConexion tipoConexion)
        {
            return ejecutar("DELETE FROM ProveedorProducto WHERE idProveedorProducto = @idProveedorProducto", new { idProveedorProducto }, tipoConexion);
        }

        public long entityUpdate(ProveedorProducto proveedorProducto, TipoConexion tipoConexion)
        {
            return actualizar(proveedorProducto, tipoConexion);
        }

        /// <summary>
        /// Con esCombo lista todos los proveedores activos; sin él, sólo los relacionados con el producto en la sucursal.
        /// </summary>
        public IEnumerable<CatalogoProveedor> proveedoresProducto(long idProducto, bool esCombo, long idSucursal, TipoConexion tipoConexion)
        {
            if (esCombo)
                return consultar<CatalogoProveedor>(RepositorioProveedor.CATALOGO + "WHERE pr.activo = 1 ORDER BY nombre", null, tipoConexion);
            // Replace inserts pp.idProveedorProducto into the select list, which depends on
            // CATALOGO starting with "SELECT ". The inner JOIN then keeps only suppliers linked to
            // this product in this branch, so each row carries the link id needed to edit or
            // remove it.
            return consultar<CatalogoProveedor>(RepositorioProveedor.CATALOGO.Replace("SELECT ", "SELECT pp.idProveedorProducto, ")
                + "JOIN ProveedorProducto pp ON pp.idProveedor = pr.idProveedor WHERE pp.idProducto = @idProducto AND pp.idSucursal = @idSucursal ORDER BY nombre",
                new { idProducto, idSucursal }, tipoConexion);
        }

        public ProveedorProducto proveedorProductoPorId(long idProveedorProducto, TipoConexion tipoConexion)
        {
            return leerPrimero<ProveedorProducto>("SELECT * FROM ProveedorProducto WHERE idProveedorProducto = @idProveedorProducto", new { idProveedorProducto }, tipoConexion);
        }

        /// <summary>
        /// -1 si el proveedor ya está relacionado con el producto en la sucursal en otro registro; 0 si no.
        /// </summary>
        public long validarProveedorExistente(long idProveedorProducto, long idProveedor, long idProducto, long idSucursal, TipoConexion tipoConexion)
        {
            // The row being edited is excluded by its id, so saving a link unchanged does not
            // count as a duplicate, and a new link with id 0 is checked against all rows. Another
            // row with the same supplier, product and branch gives -1.
            return primero<int>("SELECT COUNT(*) FROM ProveedorProducto WHERE idProveedor = @idProveedor AND idProducto = @idProducto AND idSucursal = @idSucursal AND idProveedorProducto <> @idProveedorProducto",
                new { idProveedorProducto, idProveedor, idProducto, idSucursal }, tipoConexion) > 0 ? -1 : 0;
        }
    }
}
