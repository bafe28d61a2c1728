using Common.Entities;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioConfiguracion : IRepositorioConfiguracion
    {
        public int actualizarTipoEquipo(TipoEquipo tipoEquipo)
        {
            throw new System.NotImplementedException();
        }

        public ConfiguracionCorreo configuracionCorreo(string codigo)
        {
            throw new System.NotImplementedException();
        }

        public List<CorreoSucursal> correosSucursal(long idSucursal)
        {
            throw new System.NotImplementedException();
        }

        public int guardarTipoEquipo(TipoEquipo tipoEquipo)
        {
            throw new System.NotImplementedException();
        }

        public TipoEquipo obtenerServidor()
        {
            throw new System.NotImplementedException();
        }

        public TipoEquipo obtenerTipoEquipo()
        {
            throw new System.NotImplementedException();
        }
    }
}
