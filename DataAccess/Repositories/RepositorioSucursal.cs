using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioSucursal : IRepositorioSucursal
    {
        public IEnumerable<Sucursal> catalogo(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Sucursal sucursal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Sucursal> entityList()
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Sucursal sucursal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Sucursal sucursalPorId(long idSucursal)
        {
            throw new System.NotImplementedException();
        }
    }
}
