using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioProveedorProducto : IRepositorioProveedorProducto
    {
        public long entityAdd(ProveedorProducto proveedorProducto, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int entityRemove(long idProveedorProducto, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(ProveedorProducto proveedorProducto, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoProveedor> proveedoresProducto(long idProducto, bool esCombo, long idSucursal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public ProveedorProducto proveedorProductoPorId(long idProveedorProducto, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long validarProveedorExistente(long idProveedorProducto, long idProveedor, long idProducto, long idSucursal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
