using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioCategoria : IRepositorioCategoria
    {
        public IEnumerable<Categoria> catalogo(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Categoria categoria, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Categoria> entityList()
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Categoria categoria, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
