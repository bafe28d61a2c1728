using System;
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioMaterialDaniado : IRepositorioMaterialDaniado
    {
        public MaterialDaniado buscar(MaterialDaniado materialDaniado, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityUpdate(MaterialDaniado materialDaniado, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int guardar(MaterialDaniado materialDaniado, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<CatalogoMaterialDaniado> obtenerMaterialDaniado(DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public int validarExistenciaMaterialDaniado(long idOrigen, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }
    }
}
