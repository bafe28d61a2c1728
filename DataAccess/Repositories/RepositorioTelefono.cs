using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioTelefono : IRepositorioTelefono
    {
        public long entityAdd(Telefono telefono, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int entityRemove(long idTelefono, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Telefono telefono, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Telefono telefonoPorId(long idTelefono, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Telefono> telefonosEntidad(long idEntidad, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long validarTelefonoExistente(string telefono, long idTelefono, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
