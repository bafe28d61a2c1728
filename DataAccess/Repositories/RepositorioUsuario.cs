using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioUsuario : IRepositorioUsuario
    {
        public bool actualizarAtiende(long idUsuario, string atiende)
        {
            throw new System.NotImplementedException();
        }

        public bool actualizarPassword(long idUsuario, string password)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Usuario usuario, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Usuario> entityList()
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Usuario usuario, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Usuario usuarioPorId(long idUsuario, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<string> usuariosPorPuesto(List<int> puestos, bool esCombo)
        {
            throw new System.NotImplementedException();
        }
    }
}
