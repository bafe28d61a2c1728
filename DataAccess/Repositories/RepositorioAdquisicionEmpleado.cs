using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioAdquisicionEmpleado : IRepositorioAdquisicionEmpleado
    {
        public AdquisicionEmpleado buscarAdquisicionPorId(long idAdquisicionEmpleado, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(AdquisicionEmpleado adquisicionEmpleado, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(AdquisicionEmpleado adquisicionEmpleado, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<AdquisicionEmpleado> listadoAdquisicion(long idEmpleado, EstatusAdquisicion estatusAdquisicion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
