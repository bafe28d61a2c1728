/*
 * Production orders keyed by a running consecutivo: a new order gets the next number when none is
 * given, reporte lists orders in a date range with product data joined in, and a status change is
 * written and then read back.
 */
using System;
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioProduccion : RepositorioBase, IRepositorioProduccion
    {
        public Produccion buscarProduccion(int consecutivo, TipoConexion tipoConexion)
        {
            return leerPrimero<Produccion>("SELECT * FROM Produccion WHERE consecutivo = @consecutivo", new { consecutivo }, tipoConexion);
        }

        public long entityAdd(Produccion produccion, TipoConexion tipoConexion)
        {
            // With no consecutivo, the next one is the highest stored value plus one: a highest of
            // 41 gives 42, and an empty table gives 1 through COALESCE.
            if (produccion.consecutivo == 0)
                produccion.consecutivo = primero<int>("SELECT COALESCE(MAX(consecutivo), 0) + 1 FROM Produccion", null, tipoConexion);
            return agregar(produccion, tipoConexion);
        }

        public List<ProduccionReporte> reporte(DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion)
        {
            // Both ends are compared by day, so the whole last day is included. The LEFT JOIN
            // keeps productions whose product row is missing, with empty product columns.
            return leer<ProduccionReporte>("SELECT pr.consecutivo, p.codigoInterno, p.descripcion, pr.cantidad, pr.fecha, pr.estatus FROM Produccion pr "
                + "LEFT JOIN Producto p ON p.idProducto = pr.idProducto WHERE DATE(pr.fecha) BETWEEN DATE(@fechaInicio) AND DATE(@fechaFin) ORDER BY pr.consecutivo",
                new { fechaInicio, fechaFin }, tipoConexion);
        }

        public Produccion surtirCancelarProduccion(Produccion produccion, TipoConexion tipoConexion)
        {
            ejecutar("UPDATE Produccion SET estatus = @estatus WHERE idProduccion = @idProduccion", new { estatus = (int)produccion.estatus, produccion.idProduccion }, tipoConexion);
            // The read-back returns the row as stored after the update, not the object passed in.
            return leerPrimero<Produccion>("SELECT * FROM Produccion WHERE idProduccion = @idProduccion", new { produccion.idProduccion }, tipoConexion);
        }
    }
}
