using Common.Entities;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioPais : IRepositorioPais
    {
        public IEnumerable<Pais> catalogo(bool esCombo, string nacionalidad)
        {
            throw new System.NotImplementedException();
        }
    }
}
