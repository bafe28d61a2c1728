using Common.Catalogs;
using Common.Entities;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioEstado : IRepositorioEstado
    {
        public IEnumerable<CatalogoEstado> catalogo()
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoEstado> catalogo(long idPais, bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public Estado estadoPorId(long idEstado)
        {
            throw new System.NotImplementedException();
        }
    }
}
