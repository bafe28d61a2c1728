using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioPagoLiquidacion : IRepositorioPagoLiquidacion
    {
        public PagoLiquidacion buscarPagoLiquidacionPorId(long idPagoLiquidacion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(PagoLiquidacion pagoLiquidacion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(PagoLiquidacion pagoLiquidacion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<PagoLiquidacion> listadoFaturas(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
