using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioUniformes : IRepositorioUniformes
    {
        public IEnumerable<Uniforme> catalogo(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Uniforme uniforme, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Uniforme uniforme, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Uniforme uniformePorCodigo(string codigo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Uniforme uniformePorId(long idUniforme, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
