using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioLinea : IRepositorioLinea
    {
        public IEnumerable<Linea> catalogo(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Linea linea, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Linea> entityList()
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Linea linea, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
