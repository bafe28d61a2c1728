using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioPaquete : IRepositorioPaquete
    {
        public Paquete buscarPaquetePorIdCodigo(long idPaquete, string codigo, bool esPorCodigo, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Paquete paquete, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Paquete> entityList()
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Paquete paquete, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<ProductoPaquete> productosPaquete(long idPaquete, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
