/*
 * Suppliers: CATALOGO builds each supplier's display name from its linked Persona and is also used
 * by RepositorioProveedorProducto. productosProveedor lists a supplier's products in one branch,
 * either as a table or as typed rows.
 */
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioProveedor : RepositorioBase, IRepositorioProveedor
    {
        /// <summary>
        /// CONCAT_WS skips NULL parts, so a missing surname adds no extra space. The LEFT JOIN
        /// keeps suppliers without a person row, and the trailing space lets clauses be appended.
        /// </summary>
        internal const string CATALOGO = "SELECT pr.idProveedor, CONCAT_WS(' ', pe.nombre, pe.apellidoPaterno, pe.apellidoMaterno) nombre FROM Proveedor pr LEFT JOIN Persona pe ON pe.idPersona = pr.idPersona ";

        public IEnumerable<CatalogoProveedor> catalogo(bool esCombo)
        {
            return consultar<CatalogoProveedor>(CATALOGO + (esCombo ? "WHERE pr.activo = 1 " : "") + "ORDER BY nombre");
        }

        public long entityAdd(Proveedor proveedor, TipoConexion tipoConexion)
        {
            return agregar(proveedor, tipoConexion);
        }

        public long entityUpdate(Proveedor proveedor, TipoConexion tipoConexion)
        {
            return actualizar(proveedor, tipoConexion);
        }

        public object productosProveedor(long idProveedor, long idSucursal, bool regresaTabla, TipoConexion tipoConexion)
        {
            // existencia and clasificacion come from a LEFT JOIN, so they are empty when the
            // product has no stock row for that branch.
            string sql = "SELECT p.idProducto, p.codigoInterno, p.descripcion, p.precioVenta, p.precioCompra, ps.existencia, ps.clasificacion "
                + "FROM ProveedorProducto pp JOIN Producto p ON p.idProducto = pp.idProducto "
                + "LEFT JOIN ProductoSucursal ps ON ps.idProducto = pp.idProducto AND ps.idSucursal = pp.idSucursal "
                + "WHERE pp.idProveedor = @idProveedor AND pp.idSucursal = @idSucursal ORDER BY p.descripcion";
            var parametros = new { idProveedor, idSucursal };
            // The return type is object, so the caller must cast to the shape it asked for: the
            // tabla result when regresaTabla is set, CatalogoProducto rows otherwise.
            if (regresaTabla)
                return tabla(sql, parametros, tipoConexion);
            return consultar<CatalogoProducto>(sql, parametros, tipoConexion);
        }

        public Proveedor proveedorPorId(long idProveedor, TipoConexion tipoConexion)
        {
            return leerPrimero<Proveedor>("SELECT * FROM Proveedor WHERE idProveedor = @idProveedor", new { idProveedor }, tipoConexion);
        }
    }
}
