/*
 * Defines access to Produccion records: add, lookup by consecutivo, a combined surtir/cancel call
 * that returns the Produccion, and a date-range ProduccionReporte report. Every member takes a
 * TipoConexion.
 */
using System;
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioProduccion
    {
        Produccion buscarProduccion(int consecutivo, TipoConexion tipoConexion);
        long entityAdd(Produccion produccion, TipoConexion tipoConexion);
        List<ProduccionReporte> reporte(DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion);
        Produccion surtirCancelarProduccion(Produccion produccion, TipoConexion tipoConexion);
    }
}
