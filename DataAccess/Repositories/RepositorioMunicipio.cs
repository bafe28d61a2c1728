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

        public IEnumerable<CatalogoMunicipio> catalogo(int idEstado, bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public int entityAdd(Municipio municipio, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int entityUpdate(Municipio municipio, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Municipio municipioPorId(int idMunicipio)
        {
            throw new System.NotImplementedException();
        }
    }
}
