using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioParametroGeneral : IRepositorioParametroGeneral
    {
        public IEnumerable<ParametroGeneral> entityList()
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(ParametroGeneral parametroGeneral, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<string> parametrosActivos()
        {
            throw new System.NotImplementedException();
        }
    }
}
