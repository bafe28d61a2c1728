using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioProveedor : IRepositorioProveedor
    {
        public IEnumerable<CatalogoProveedor> catalogo(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Proveedor proveedor, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Proveedor proveedor, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public object productosProveedor(long idProveedor, long idSucursal, bool regresaTabla, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Proveedor proveedorPorId(long idProveedor, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
