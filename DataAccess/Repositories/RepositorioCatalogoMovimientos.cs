using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioCatalogoMovimientos : IRepositorioCatalogoMovimientos
    {
        public IEnumerable<CatalogoMovimientos> catalogo(TipoAjuste tipo)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoMovimientos> entityList()
        {
            throw new System.NotImplementedException();
        }
    }
}
