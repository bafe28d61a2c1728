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

        public IEnumerable<Ciudad> catalogo(int idEstado, bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public Ciudad ciudadPorId(int idCiudad)
        {
            throw new System.NotImplementedException();
        }

        public int entityAdd(Ciudad ciudad, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int entityUpdate(Ciudad ciudad, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
