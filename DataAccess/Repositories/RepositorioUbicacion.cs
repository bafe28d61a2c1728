using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioUbicacion : IRepositorioUbicacion
    {
        public IEnumerable<Ubicacion> catalogo(bool esCombo)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Ubicacion ubicacion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Ubicacion> entityList()
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Ubicacion ubicacion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Ubicacion ubicacionPorId(long idUbicacion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool validarClaveExistente(string claveUbicacion, long idSucursal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
