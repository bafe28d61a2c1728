/*
 * Defines access to Producto records and related data: prices, weight, per-sucursal
 * ProductoSucursal settings, comments, pending deliveries and sale lookups. catalogo is the only
 * member without a TipoConexion.
 */
using System;
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using Common.Views;

namespace DataAccess.Contracts
{
    public interface IRepositorioProductos
    {
        
        void actualizarPesoProducto(long idProducto, double peso, TipoConexion tipoConexion);
        void actualizarPrecioCompraProducto(long idProducto, double precioCompra, TipoConexion tipoConexion);
        /// <summary>
        /// Takes both precioVenta and precioCompra plus a fechaModificacion supplied by the caller.
        /// actualizarPrecioCompraProducto takes only precioCompra.
        /// </summary>
        void actualizarPrecioProducto(long idProducto, double precioVenta, double precioCompra, DateTime fechaModificacion, TipoConexion tipoConexion);
        int actualizarProductoContpaqi(long idProducto, long idUnidad, string codigoFiscal, TipoConexion tipoConexion);
        long actualizarProductoSucursal(ProductoSucursal productoSucursal, TipoConexion tipoConexion);
        /// <summary>
        /// Takes one codigoInternoBarra string plus a validarCodigoInterno flag, and returns a
        /// bool.
        /// </summary>
        bool buscarProductoCodigo(string codigoInternoBarra, bool validarCodigoInterno, TipoConexion tipoConexion);
        IEnumerable<CatalogoProducto> catalogo(bool esCombo);
        List<ComentarioProducto> comentariosProducto(long idProducto, TipoConexion tipoConexion);
        int eliminarComentarioProducto(long idComentarioProducto, TipoConexion tipoConexion);
        long entityAdd(Producto producto, TipoConexion tipoConexion);
        long entityUpdate(Producto producto, TipoConexion tipoConexion);
        List<EntregaPendiente> entregasPendientes(long idProducto, TipoConexion tipoConexion);
        long guardarComentarioProducto(ComentarioProducto comentarioProducto, TipoConexion tipoConexion);
        long guardarProductoSucursal(ProductoSucursal productoSucursal, TipoConexion tipoConexion);
        /// <summary>
        /// Places TipoConexion before idSucursalOrigen, unlike the other members, where it comes
        /// last.
        /// </summary>
        Producto productoPorId(long idProducto, TipoConexion tipoConexion, long idSucursalOrigen);
        /// <summary>
        /// Looks up a ProductoVenta by a codigoBarra string rather than by a numeric id.
        /// </summary>
        ProductoVenta productoVenta(string codigoBarra, TipoConexion tipoConexion);
        /// <summary>
        /// Takes product ids as strings, not longs, and returns CatalogoProducto entries.
        /// </summary>
        List<CatalogoProducto> validacionPrecios(List<string> idProductos, TipoConexion tipoConexion);
    }
}
