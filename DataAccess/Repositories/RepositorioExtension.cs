using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioExtension : IRepositorioExtension
    {
        public long entityAdd(Extension extension, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Extension> entityList()
        {
            throw new System.NotImplementedException();
        }

        public long entityRemove(long idExtension, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Extension extension, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
