/*
 * Defines access to PagoLiquidacion records: lookup by id, add and update returning long, and a
 * listing filtered through a ReporteDTO. Every member takes a TipoConexion.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioPagoLiquidacion
    {
        PagoLiquidacion buscarPagoLiquidacionPorId(long idPagoLiquidacion, TipoConexion tipoConexion);
        long entityAdd(PagoLiquidacion pagoLiquidacion, TipoConexion tipoConexion);
        long entityUpdate(PagoLiquidacion pagoLiquidacion, TipoConexion tipoConexion);
        IEnumerable<PagoLiquidacion> listadoFaturas(ReporteDTO reporteDTO, TipoConexion tipoConexion);
    }
}
