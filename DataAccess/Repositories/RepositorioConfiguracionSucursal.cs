using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioConfiguracionSucursal : IRepositorioConfiguracionSucursal
    {
        public long entityAdd(ConfiguracionSucursal configuracionSucursal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(ConfiguracionSucursal configuracionSucursal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public ConfiguracionSucursal obtenerConfiguracionPorId(string codigo, long idSucursal)
        {
            throw new System.NotImplementedException();
        }
    }
}
