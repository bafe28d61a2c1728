using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioPersona : IRepositorioPersona
    {
        public long entityAdd(Persona persona, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Persona persona, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Persona personaPorId(long idPersona, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
