using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioMarca : IRepositorioMarca
    {
        public IEnumerable<Marca> catalogo(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Marca marca, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Marca> entityList()
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Marca marca, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
