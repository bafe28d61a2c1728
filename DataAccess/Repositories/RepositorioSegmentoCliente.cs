using Common.Entities;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioSegmentoCliente : IRepositorioSegmentoCliente
    {
        public IEnumerable<SegmentoCliente> catalogo()
        {
            throw new System.NotImplementedException();
        }
    }
}
