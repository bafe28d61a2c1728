using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioSublinea : IRepositorioSublinea
    {
        public IEnumerable<Sublinea> catalogo(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Sublinea sublinea, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Sublinea> entityList()
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Sublinea sublinea, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
