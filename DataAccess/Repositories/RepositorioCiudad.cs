using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioCiudad : IRepositorioCiudad
    {
        public IEnumerable<Ciudad> catalogo()
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Ciudad> catalogo(long idEstado, bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public Ciudad ciudadPorId(long idCiudad)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Ciudad ciudad, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Ciudad ciudad, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
