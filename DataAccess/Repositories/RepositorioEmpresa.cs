using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioEmpresa : IRepositorioEmpresa
    {
        public IEnumerable<Empresa> catalogo(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Empresa empresa, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Empresa> entityList()
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Empresa empresa, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
