using Common.Entities;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioFormaPago : IRepositorioFormaPago
    {
        public IEnumerable<FormaPago> entityList()
        {
            throw new System.NotImplementedException();
        }
    }
}
