using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioMunicipio : IRepositorioMunicipio
    {
        public IEnumerable<CatalogoMunicipio> catalogo()
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoMunicipio> catalogo(long idEstado, bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Municipio municipio, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Municipio municipio, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Municipio municipioPorId(long idMunicipio)
        {
            throw new System.NotImplementedException();
        }
    }
}
