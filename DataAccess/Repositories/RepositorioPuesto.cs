using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioPuesto : IRepositorioPuesto
    {
        public IEnumerable<Puesto> catalogo(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Puesto puesto, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Puesto> entityList()
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Puesto puesto, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
