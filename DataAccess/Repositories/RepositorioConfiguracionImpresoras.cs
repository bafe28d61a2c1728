using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioConfiguracionImpresoras : IRepositorioConfiguracionImpresoras
    {
        public bool eliminiarImpresora(long idConfiguracion, string elementoImpresion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(ConfiguracionImpresoras configuracionImpresoras, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(ConfiguracionImpresoras configuracionImpresoras, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<ConfiguracionImpresoras> impresorasEquipo(string nombreEquipo)
        {
            throw new System.NotImplementedException();
        }
    }
}
