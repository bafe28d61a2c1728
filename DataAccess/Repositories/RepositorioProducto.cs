/*
 * Product data access. Price, weight, stock and fiscal fields are each updated by a single
 * statement. The catalog and the price check share the CATALOGO column list, while comments and
 * branch stock rows are kept per product. entregasPendientes merges remision lines and shipment
 * lines into one list of quantities still to deliver, and lookups for sale match either the
 * barcode or the internal code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using Common.Views;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioProducto : RepositorioBase, IRepositorioProductos
    {
        /// <summary>
        /// Ends with a space so WHERE or ORDER BY text can be appended directly.
        /// </summary>
        const string CATALOGO = "SELECT idProducto, codigoInterno, descripcion, precioVenta, precioCompra FROM Producto ";

        public void actualizarPesoProducto(long idProducto, double peso, TipoConexion tipoConexion)
        {
            ejecutar("UPDATE Producto SET peso = @peso WHERE idProducto = @idProducto", new { idProducto, peso }, tipoConexion);
        }

        public void actualizarPrecioCompraProducto(long idProducto, double precioCompra, TipoConexion tipoConexion)
        {
            ejecutar("UPDATE Producto SET precioCompra = @precioCompra WHERE idProducto = @idProducto", new { idProducto, precioCompra }, tipoConexion);
        }

        public void actualizarPrecioProducto(long idProducto, double precioVenta, double precioCompra, DateTime fechaModificacion, TipoConexion tipoConexion)
        {
            ejecutar("UPDATE Producto SET precioVenta = @precioVenta, precioCompra = @precioCompra, fechaModificacion = @fechaModificacion WHERE idProducto = @idProducto",
                new { idProducto, precioVenta, precioCompra, fechaModificacion }, tipoConexion);
        }

        public int actualizarProductoContpaqi(long idProducto, long idUnidad, string codigoFiscal, TipoConexion tipoConexion)
        {
            return ejecutar("UPDATE Producto SET idUnidad = @idUnidad, codigoFiscal = @codigoFiscal WHERE idProducto = @idProducto",
                new { idProducto, idUnidad, codigoFiscal }, tipoConexion);
        }

        public long actualizarProductoSucursal(ProductoSucursal productoSucursal, TipoConexion tipoConexion)
        {
            int filas = ejecutar("UPDATE ProductoSucursal SET existencia = @existencia WHERE idProducto = @idProducto AND idSucursal = @idSucursal",
                productoSucursal, tipoConexion);
            // Returns the product's id when a stock row for that product and branch was updated,
            // and 0 when there is none; this method never inserts a row.
            return filas > 0 ? productoSucursal.idProducto : 0;
        }

        public bool buscarProductoCodigo(string codigoInternoBarra, bool validarCodigoInterno, TipoConexion tipoConexion)
        {
            // The flag only picks the column name; the code itself is still passed as a parameter.
            return primero<int>("SELECT COUNT(*) FROM Producto WHERE " + (validarCodigoInterno ? "codigoInterno" : "codigoBarra") + " = @codigoInternoBarra",
                new { codigoInternoBarra }, tipoConexion) > 0;
        }

        public IEnumerable<CatalogoProducto> catalogo(bool esCombo)
        {
            // Combo lists show only active products, while the full catalog also includes inactive
            // ones.
            return consultar<CatalogoProducto>(CATALOGO + (esCombo ? "WHERE activo = 1 " : "") + "ORDER BY descripcion");
        }

        public List<ComentarioProducto> comentariosProducto(long idProducto, TipoConexion tipoConexion)
        {
            return leer<ComentarioProducto>("SELECT * FROM ComentarioProducto WHERE idProducto = @idProducto ORDER BY fecha DESC", new { idProducto }, tipoConexion);
        }

        public int eliminarComentarioProducto(long idComentarioProducto, TipoConexion tipoConexion)
        {
            return ejecutar("DELETE FROM ComentarioProducto WHERE idComentarioProducto = @idComentarioProducto", new { idComentarioProducto }, tipoConexion);
        }

        public long entityAdd(Producto producto, TipoConexion tipoConexion)
        {
            return agregar(producto, tipoConexion);
        }

        public long entityUpdate(Producto producto, TipoConexion tipoConexion)
        {
            return actualizar(producto, tipoConexion);
        }

        public List<EntregaPendiente> entregasPendientes(long idProducto, TipoConexion tipoConexion)
        {
            // The first part takes lines of remisiones that have a consecutivo, are not cancelled,
            // and whose latest REMISION trip is not ENTREGADO, provided the product has no live
            // shipment line in that remision. <=> is MySQL's null-safe equality, so a remision
            // with no trip rows gives NULL <=> ENTREGADO = false and its lines still count. The
            // second part takes shipment lines whose shipment is neither delivered nor in either
            // cancelled status. Once a product is in a live shipment, it is counted from the
            // shipment and not from the remision.
            return leer<EntregaPendiente>("SELECT x.idProducto, r.idRemision, x.cantidad, r.fechaCreacion AS fecha FROM ProductoRemision x JOIN Remision r ON r.idRemision = x.idRemision"
                + " WHERE x.idProducto = @idProducto AND r.consecutivo > 0 AND r.estatus <> @cancelada AND NOT ((SELECT f.estatus FROM FlujoRemision f WHERE f.idRemision = r.idRemision"
                + " AND f.tipoElemento = @remision ORDER BY f.numeroViaje DESC LIMIT 1) <=> @entregado) AND NOT EXISTS (SELECT 1 FROM ProductoEnvio p JOIN Envio e ON e.idEnvio = p.idEnvio"
                + " WHERE e.idRemision = r.idRemision AND p.idProducto = x.idProducto AND e.estatus NOT IN @cancelados) UNION ALL SELECT p.idProducto, e.idRemision, p.cantidadEnviar, e.fechaCreacion"
                + " FROM ProductoEnvio p JOIN Envio e ON e.idEnvio = p.idEnvio WHERE p.idProducto = @idProducto AND e.estatus <> @entregado AND e.estatus NOT IN @cancelados ORDER BY fecha",
                new { idProducto, cancelada = EstatusVentas.CANCELADA, remision = TipoElemento.REMISION, entregado = FlujoPedido.ENTREGADO, cancelados = new[] { FlujoPedido.Cancelado, FlujoPedido.CANCELADO } }, tipoConexion);
        }

        public long guardarComentarioProducto(ComentarioProducto comentarioProducto, TipoConexion tipoConexion)
        {
            return agregar(comentarioProducto, tipoConexion);
        }

        public long guardarProductoSucursal(ProductoSucursal productoSucursal, TipoConexion tipoConexion)
        {
            // The update is tried first and the row is inserted only when nothing was touched, so
            // one call serves both new and existing stock rows.
            return actualizar(productoSucursal, tipoConexion) > 0 ? productoSucursal.idProductoSucursal : agregar(productoSucursal, tipoConexion);
        }

        public Producto productoPorId(long idProducto, TipoConexion tipoConexion, long idSucursalOrigen)
        {
            Producto producto = leerPrimero<Producto>("SELECT * FROM Producto WHERE idProducto = @idProducto", new { idProducto }, tipoConexion);
            // The branch row is looked up only for an existing product and for the given origin
            // branch; it can be absent even when the product exists.
            if (producto != null)
                producto.productoSucursal = leerPrimero<ProductoSucursal>("SELECT * FROM ProductoSucursal WHERE idProducto = @idProducto AND idSucursal = @idSucursalOrigen",
                    new { idProducto, idSucursalOrigen }, tipoConexion);
            return producto;
        }

        public ProductoVenta productoVenta(string codigoBarra, TipoConexion tipoConexion)
        {
            // The single parameter is compared with both the barcode and the internal code, and
            // only active products match.
            return leerPrimero<ProductoVenta>("SELECT idProducto, codigoInterno, codigoBarra, descripcion, precioVenta FROM Producto WHERE activo = 1 AND (codigoBarra = @codigoBarra OR codigoInterno = @codigoBarra)",
                new { codigoBarra }, tipoConexion);
        }

        public List<CatalogoProducto> validacionPrecios(List<string> idProductos, TipoConexion tipoConexion)
        {
            // Ids arrive as strings and are parsed with long.Parse, which throws on a non-numeric
            // id. A product with precioVenta 10 and precioCompra 12 is returned, and so is one
            // with both at 10.
            return consultar<CatalogoProducto>(CATALOGO + "WHERE idProducto IN @idProductos AND precioVenta <= precioCompra",
                new { idProductos = idProductos.Select(long.Parse) }, tipoConexion);
        }
    }
}
