/*
 * Domain logic for productos: sale lookups enriched with promotion counts, product and
 * per-sucursal saves, price, weight and fiscal-data updates, image transfer, comments and pending
 * deliveries. Most writes go to the inherited tipoConexion first, are repeated on
 * TipoConexion.internet when AFECTAR_INTERNET and AFECTAR_INTERNET_PRODUCTOS are both active, and
 * are followed by saving a MovimientoSucursal through MovimientoSucursalModelo.
 * guardaMigradoDescargado replays synchronized changes by movement type without mirroring. Reads
 * and comment operations use only the current connection.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Common.Cache;
using Common.Catalogs;
using Common.Entities;
using Common.Enums;
using Common.Objetos;
using Common.Utils;
using Common.ValueObjects;
using Common.Views;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class ProductoModelo : ModoConexion
    {

        private IRepositorioProductos repositorioProducto;

        public ProductoModelo()
        {
            repositorioProducto = new RepositorioProducto();
        }

        /// <summary>
        /// Returns null when no product matches the barcode. idProducto is held as a string and
        /// parsed with long.Parse, so a non-numeric value throws FormatException.
        /// cuantasPromociones is set only when the count is positive, so a zero count leaves
        /// whatever the repository filled in.
        /// </summary>
        public ProductoVenta productoVenta(string codigoBarra)
        {
            ProductoVenta productoVenta = repositorioProducto.productoVenta(codigoBarra, tipoConexion);
            if (productoVenta != null)
            {
                PromocionModelo promocionModelo = new PromocionModelo();
                var cuantasPromociones = promocionModelo.promocionExistente(long.Parse(productoVenta.idProducto));
                if (cuantasPromociones > 0)
                {
                    productoVenta.cuantasPromociones = cuantasPromociones;
                }
            }
            return productoVenta;
        }

        /// <summary>
        /// The combo flag is passed to the repository unchanged and no connection type is given.
        /// </summary>
        public IEnumerable<CatalogoProducto> catalogo(bool esCombo)
        { 
             return repositorioProducto.catalogo(esCombo); 
        }

        /// <summary>
        /// idSucursalOrigen narrows the lookup; the same repository call backs validaExistente.
        /// </summary>
        public Producto productoPorId(long idProducto, long idSucursalOrigen)
        {
            Producto producto = repositorioProducto.productoPorId(idProducto, tipoConexion, idSucursalOrigen);
            return producto;
        }

        /// <summary>
        /// Returns the product id when positive, otherwise 0; the movement record is saved in both
        /// cases.
        /// </summary>
        public long guardar(Producto producto)
        {
            long _return = 0;
            if (producto.idProducto == 0)
            {
                // The new id is written back before productoSucursal is linked, so the branch row
                // references the inserted product; that row is saved, and possibly mirrored,
                // before the product itself is mirrored to internet.
                producto.idProducto = repositorioProducto.entityAdd(producto, tipoConexion);

                producto.productoSucursal.idProducto = producto.idProducto;

                guardarProductoSucursal(producto.productoSucursal);

                if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_PRODUCTOS))
                    repositorioProducto.entityAdd(producto, TipoConexion.internet);
            }
            else
            {
                // The update result replaces idProducto, so the id used by productoSucursal, the
                // movement and the return value comes from entityUpdate.
                producto.idProducto = repositorioProducto.entityUpdate(producto, tipoConexion);

                producto.productoSucursal.idProducto = producto.idProducto;
                actualizarProductoSucursal(producto.productoSucursal);

                if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_PRODUCTOS))
                    repositorioProducto.entityUpdate(producto, TipoConexion.internet);
            }

            producto.movimientoSucursal.idEntidad = producto.idProducto;
            MovimientoSucursalModelo mSucursalModelo = new MovimientoSucursalModelo();
            mSucursalModelo.guardar(producto.movimientoSucursal);

            if (producto.idProducto > 0)
                _return = producto.idProducto;

            return _return;
        }

        /// <summary>
        /// Returns the result from the current connection; the internet call's result is ignored.
        /// </summary>
        private long guardarProductoSucursal(ProductoSucursal productoSucursal)
        {
            long _return = repositorioProducto.guardarProductoSucursal(productoSucursal, tipoConexion);

            if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_PRODUCTOS))
                repositorioProducto.guardarProductoSucursal(productoSucursal, TipoConexion.internet);

            return _return;
        }

        /// <summary>
        /// Public so callers can update the branch row alone; it follows the same mirroring rule
        /// and return as the insert variant.
        /// </summary>
        public long actualizarProductoSucursal(ProductoSucursal productoSucursal)
        {
            long _return = repositorioProducto.actualizarProductoSucursal(productoSucursal, tipoConexion);

            if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_PRODUCTOS))
                repositorioProducto.actualizarProductoSucursal(productoSucursal, TipoConexion.internet);

            return _return;
        }

        /// <summary>
        /// Order is local update, movement record, then internet mirror; the same order holds in
        /// actualizarPrecioCompraProducto and actualizarPesoProducto.
        /// </summary>
        public void actualizarPrecioProducto(long idProducto, double precioVenta, double precioCompra, MovimientoSucursal movimientoSucursal,System.DateTime fechaModificacion)
        {
            repositorioProducto.actualizarPrecioProducto(idProducto, precioVenta, precioCompra, fechaModificacion, tipoConexion);
            MovimientoSucursalModelo mSucursalModelo = new MovimientoSucursalModelo();
            mSucursalModelo.guardar(movimientoSucursal);

            if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_PRODUCTOS))
                repositorioProducto.actualizarPrecioProducto(idProducto, precioVenta, precioCompra,fechaModificacion, TipoConexion.internet);

        }

        public void actualizarPrecioCompraProducto(long idProducto, double precioCompra, MovimientoSucursal movimientoSucursal)
        {
            repositorioProducto.actualizarPrecioCompraProducto(idProducto, precioCompra, tipoConexion);
            MovimientoSucursalModelo mSucursalModelo = new MovimientoSucursalModelo();
            mSucursalModelo.guardar(movimientoSucursal);

            if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_PRODUCTOS))
                repositorioProducto.actualizarPrecioCompraProducto(idProducto, precioCompra, TipoConexion.internet);

        }

        /// <summary>
        /// Replays a downloaded or migrated change only on the current connection, never on
        /// internet. Movement types outside the five handled ones change no product data but still
        /// save the movement record.
        /// </summary>
        public void guardaMigradoDescargado(Producto producto, TipoMovimiento tipoMovimiento)
        {
            if (tipoMovimiento.Equals(TipoMovimiento.altaELEMENTO))
            {
                // Existence is checked together with the origin sucursal, and the branch row is
                // inserted only for records pending synchronization.
                if (!validaExistente(producto.idProducto, producto.movimientoSucursal.idSucursalOrigen))
                {
                    repositorioProducto.entityAdd(producto, tipoConexion);
                    if (producto.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR)
                        guardarProductoSucursal(producto.productoSucursal);
                }
            }
            else if (tipoMovimiento.Equals(TipoMovimiento.cambioELEMENTO))
            {
                repositorioProducto.entityUpdate(producto, tipoConexion);
                // The branch row is touched only for movements pending synchronization.
                if (producto.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR)
                {
                    //Agregado por si viene de una actualizacion de internet
                    if (!producto.productoSucursal.vieneDeActualizacionInternet)
                        actualizarProductoSucursal(producto.productoSucursal);
                }
            }
            else if (tipoMovimiento.Equals(TipoMovimiento.cambioPRECIO))
            {
                // Price, purchase price and weight changes take their values from the product
                // object itself.
                repositorioProducto.actualizarPrecioProducto(producto.idProducto, producto.precioVenta, producto.precioCompra,producto.fechaModificacion , tipoConexion);
            }
            else if (tipoMovimiento.Equals(TipoMovimiento.cambioPRECIOCOMPRA))
            {
                repositorioProducto.actualizarPrecioCompraProducto(producto.idProducto, producto.precioCompra, tipoConexion);
            }
            else if (tipoMovimiento.Equals(TipoMovimiento.cambioPESO))
            {
                repositorioProducto.actualizarPesoProducto(producto.idProducto, producto.peso, tipoConexion);
            }

            MovimientoSucursalModelo mSucursalModelo = new MovimientoSucursalModelo();
            // Pending movements are recorded on servidorLocal, others on internet.
            mSucursalModelo.tipoConexion = (producto.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR) ?
                    TipoConexion.servidorLocal : TipoConexion.internet;
            mSucursalModelo.guardar(producto.movimientoSucursal);
        }

        /// <summary>
        /// True when productoPorId finds the product for that id and origin sucursal on the current
        /// connection.
        /// </summary>
        private bool validaExistente(long idProducto, long idSucursalOrigen)
        {
            Producto p = repositorioProducto.productoPorId(idProducto, tipoConexion, idSucursalOrigen);
            if (p == null)
                return false;

            return true;
        }

        public bool buscarProductoCodigo(string codigoInternoBarra, bool validarCodigoInterno)
        {
            return repositorioProducto.buscarProductoCodigo(codigoInternoBarra, validarCodigoInterno , tipoConexion);
        }

        /// <summary>
        /// The movement is recorded only when Utils.guardarImagen reports success; it is built by
        /// movimientoSucursalInicializar rather than taken from the caller.
        /// </summary>
        public void guardarImagen(long idProducto, string direccionArchivo)
        {
            bool result = Utils.guardarImagen(idProducto, direccionArchivo);

            if (result)
            {
                MovimientoSucursal movimientoSucursal = movimientoSucursalInicializar(idProducto);

                MovimientoSucursalModelo mSucursalModelo = new MovimientoSucursalModelo();
                mSucursalModelo.guardar(movimientoSucursal);
            }
        }

        public void subirImagen(long idProducto)
        {
            Utils.subirImagenFtp(idProducto);
        }

        private MovimientoSucursal movimientoSucursalInicializar(long idProducto)
        {
            // Builds a crudSIMPLE movement of type imagenPRODUCTO for the logged-in user and
            // current sucursal, with creation and modification times both taken from now;
            // codigoModelo comes from parsing a new Producto's CODIGO_MODELO as int.
            MovimientoSucursal msuc = new MovimientoSucursal();
            msuc.modoMovimiento = ModoMovimiento.crudSIMPLE;
            msuc.fechaModificacion = System.DateTime.Now;
            msuc.usuarioModificacion = UsuarioLoginCache.username;
            msuc.usuarioCreacion = UsuarioLoginCache.username;
            msuc.fechaCreacion = System.DateTime.Now;
            msuc.descripcion = "Imagen de producto";
            msuc.codigoModelo = int.Parse(new Producto().CODIGO_MODELO);
            msuc.idEntidad = idProducto;
            msuc.idSucursalOrigen = UsuarioLoginCache.sucursalActual.idSucursal;
            msuc.tipoMovimiento = TipoMovimiento.imagenPRODUCTO;

            return msuc;
        }

        public void bajarImagen(long idProducto)
        {
            // The remote file name is the id plus .jpg; for example, 15 becomes 15.jpg.
            Utils.obtenerArchivoSqlFtp(ArchivoFTP.imagenPRODUCTO, idProducto + ".jpg");
        }

        /// <summary>
        /// Updates unit and fiscal code; mirroring and the movement record happen only when the
        /// local update returned a positive value. producto.unidad must be non-null.
        /// </summary>
        public int actualizarProductoContpaqi(Producto producto)
        {
            int _return = repositorioProducto.actualizarProductoContpaqi(producto.idProducto, producto.unidad.idUnidad, producto.codigoFiscal, tipoConexion);
            if (_return > 0)
            {
                if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_PRODUCTOS))
                    repositorioProducto.actualizarProductoContpaqi(producto.idProducto, producto.unidad.idUnidad, producto.codigoFiscal, TipoConexion.internet);

                producto.movimientoSucursal.idEntidad = producto.idProducto;
                MovimientoSucursalModelo mSucursalModelo = new MovimientoSucursalModelo();
                mSucursalModelo.guardar(producto.movimientoSucursal);
            }

            return _return;
        }

        /// <summary>
        /// Passes the list of id strings to the repository and returns its catalog entries from the
        /// current connection.
        /// </summary>
        public List<CatalogoProducto> validacionPrecios(List<string> idProductos)
        {
            return repositorioProducto.validacionPrecios(idProductos, tipoConexion);
        }

        public List<ComentarioProducto> comentariosProducto(long idProducto)
        {
            return repositorioProducto.comentariosProducto(idProducto, tipoConexion);
        }

        /// <summary>
        /// Comment add and delete calls are neither mirrored to internet nor recorded as movements.
        /// </summary>
        public long guardarComentarioProducto(ComentarioProducto comentarioProducto)
        {
            return repositorioProducto.guardarComentarioProducto(comentarioProducto, tipoConexion);
        }

        public int eliminarComentarioProducto(long idComentarioProducto)
        {
            return repositorioProducto.eliminarComentarioProducto(idComentarioProducto, tipoConexion);
        }

        public void actualizarPesoProducto(long idProducto, double peso, MovimientoSucursal movimientoSucursal)
        {
            repositorioProducto.actualizarPesoProducto(idProducto, peso, tipoConexion);
            MovimientoSucursalModelo mSucursalModelo = new MovimientoSucursalModelo();
            mSucursalModelo.guardar(movimientoSucursal);

            if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_PRODUCTOS))
                repositorioProducto.actualizarPesoProducto(idProducto, peso, TipoConexion.internet);
        }

        /// <summary>
        /// Reads the pending deliveries for one product from the current connection.
        /// </summary>
        public List<EntregaPendiente> entregasPendientes(long idProducto)
        {
            return repositorioProducto.entregasPendientes(idProducto, tipoConexion);
        }
    }
}
