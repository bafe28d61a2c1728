using System;
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using Common.Views;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioProducto : IRepositorioProductos
    {
        public void actualizarPesoProducto(long idProducto, object peso, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public void actualizarPesoProducto(long idProducto, double peso, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public void actualizarPrecioCompraProducto(long idProducto, double precioCompra, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public void actualizarPrecioProducto(long idProducto, double precioVenta, double precioCompra, DateTime fechaModificacion, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int actualizarProductoContpaqi(long idProducto, long idUnidad, string codigoFiscal, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long actualizarProductoSucursal(ProductoSucursal productoSucursal, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public bool buscarProductoCodigo(string codigoInternoBarra, bool validarCodigoInterno, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<CatalogoProducto> catalogo(bool esCombo)
        {
            throw new NotImplementedException();
        }

        public List<ComentarioProducto> comentariosProducto(long idProducto, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int eliminarComentarioProducto(long idComentarioProducto, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityAdd(Producto producto, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityUpdate(Producto producto, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<EntregaPendiente> entregasPendientes(long idProducto, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long guardarComentarioProducto(ComentarioProducto comentarioProducto, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long guardarProductoSucursal(ProductoSucursal productoSucursal, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public Producto productoPorId(long idProducto, TipoConexion tipoConexion, long idSucursalOrigen)
        {
            throw new NotImplementedException();
        }

        public ProductoVenta productoVenta(string codigoBarra, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<CatalogoProducto> validacionPrecios(List<string> idProductos, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }
    }
}
