using System;
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioProduccion : IRepositorioProduccion
    {
        public Produccion buscarProduccion(int consecutivo, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public long entityAdd(Produccion produccion, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public List<ProduccionReporte> reporte(DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }

        public Produccion surtirCancelarProduccion(Produccion produccion, TipoConexion tipoConexion)
        {
            throw new NotImplementedException();
        }
    }
}
