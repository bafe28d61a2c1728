using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioSeguridad : IRepositorioSeguridad
    {
        public void asignarPermiso(string usuario, string permiso)
        {
            throw new System.NotImplementedException();
        }

        public string autorizar(string usuario, string password, string permisoValidar)
        {
            throw new System.NotImplementedException();
        }

        public void eliminarPermiso(string usuario, string permiso)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Permiso> listaMenusPermisos(string padre)
        {
            throw new System.NotImplementedException();
        }

        public string login(string usuario, string password)
        {
            throw new System.NotImplementedException();
        }

        public List<string> obtenerPermisos(string username, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<string> obtenerSucursales(string usuario, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public string validacionPassword(string usuario, string password)
        {
            throw new System.NotImplementedException();
        }
    }
}
