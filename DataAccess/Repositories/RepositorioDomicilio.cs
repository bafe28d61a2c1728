using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioDomicilio : IRepositorioDomicilio
    {
        public IEnumerable<CatalogoDomicilio> clienteDomicilio(TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Domicilio domicilioPorId(long idDomicilio, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Domicilio> domiciliosPersona(long idPersona, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoDomicilio> domiciliosPersonaCatalogo(long idPersona, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoValidacionDomicilio> domiciliosSimilares(Domicilio domicilio, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Domicilio domicilio, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Domicilio domicilio, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
