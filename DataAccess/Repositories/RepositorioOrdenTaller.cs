/*
 * Manages workshop orders through their stages, the fault catalogue and logistics reports. Orders
 * are filtered by id, date range, delivery status and a quick-order flag; their status is read and
 * advanced separately. Each stage (revision, in workshop, finished, delivered) has its own table,
 * saved by insert or update and read back as the latest row for the order through the generic
 * etapa helper. Logistics reports are saved, linked to orders by id, and listed either by date or
 * by the order that points at them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioOrdenTaller : RepositorioBase, IRepositorioOrdenTaller
    {
        /// <summary>
        /// Date-only comparison with both ends inclusive, so times within the first and last day
        /// still match.
        /// </summary>
        const string enFechas = "DATE(fecha) BETWEEN DATE(@fechaInicio) AND DATE(@fechaFin)";

        public long entityAdd(OrdenTaller ordenTaller, TipoConexion tipoConexion)
        {
            return agregar(ordenTaller, tipoConexion);
        }

        public long entityUpdate(OrdenTaller ordenTaller, TipoConexion tipoConexion)
        {
            return actualizar(ordenTaller, tipoConexion);
        }

        public List<OrdenTaller> ordenes(long idOrdenTaller, DateTime fechaInicio, DateTime fechaFin, bool todosNoEntregados, bool incluirRapidos, TipoConexion tipoConexion)
        {
            return leer<OrdenTaller>("SELECT * FROM OrdenTaller WHERE idOrdenTaller = @idOrdenTaller OR (@idOrdenTaller = 0"
                + " AND IF(@todosNoEntregados, estatus <> @entregada, " + enFechas + ") AND (@incluirRapidos OR NOT esRapido)) ORDER BY idOrdenTaller",
                new { idOrdenTaller, fechaInicio, fechaFin, todosNoEntregados, incluirRapidos, entregada = EstatusOrdenTaller.Entregada }, tipoConexion);
        }

        public DataTable ordenesTaller(DateTime fechaInicio, DateTime fechaFin, EstatusOrdenTaller estatus, TipoConexion tipoConexion)
        {
            // LEFT JOIN keeps orders that have no logistics report; their chofer column is null.
            return tabla("SELECT o.idOrdenTaller, o.descripcion, o.fecha, o.esRapido, o.estatus, r.chofer FROM OrdenTaller o"
                + " LEFT JOIN ReporteLogisticaTaller r ON r.idReporteLogisticaTaller = o.idReporteLogisticaTaller"
                + " WHERE o.estatus = @estatus AND DATE(o.fecha) BETWEEN DATE(@fechaInicio) AND DATE(@fechaFin) ORDER BY o.idOrdenTaller",
                new { fechaInicio, fechaFin, estatus }, tipoConexion);
        }

        public int avanzarFlujo(FlujoOrdenTaller flujoOrdenTaller, TipoConexion tipoConexion)
        {
            // Writes the estatus carried by the flow object to its order and returns the rows
            // affected.
            return ejecutar("UPDATE OrdenTaller SET estatus = @estatus WHERE idOrdenTaller = @idOrdenTaller", flujoOrdenTaller, tipoConexion);
        }

        public FlujoOrdenTaller obtenerFlujoOrdenTaller(long idOrdenTaller, TipoConexion tipoConexion)
        {
            return leerPrimero<FlujoOrdenTaller>("SELECT idOrdenTaller, estatus FROM OrdenTaller WHERE idOrdenTaller = @idOrdenTaller", new { idOrdenTaller }, tipoConexion);
        }

        T etapa<T>(long idOrdenTaller, TipoConexion tipoConexion) where T : new()
        {
            // The table name comes from the type name, so each stage type must match a table with
            // an idOrdenTaller column. ORDER BY 1 DESC LIMIT 1 picks the row with the greatest
            // value in the table's first column when an order has several rows.
            return leerPrimero<T>("SELECT * FROM " + typeof(T).Name + " WHERE idOrdenTaller = @idOrdenTaller ORDER BY 1 DESC LIMIT 1", new { idOrdenTaller }, tipoConexion);
        }

        public int guardarTallerRevision(OrdenTallerRevision ordenTallerRevision, TipoConexion tipoConexion)
        {
            // The long result from the base insert is narrowed to int; the same cast is used by
            // the other stage save and update methods below.
            return (int)agregar(ordenTallerRevision, tipoConexion);
        }

        public int actualizarTallerRevision(OrdenTallerRevision ordenTallerRevision, TipoConexion tipoConexion)
        {
            return (int)actualizar(ordenTallerRevision, tipoConexion);
        }

        public OrdenTallerRevision obtenerTallerRevision(long idOrdenTaller, TipoConexion tipoConexion)
        {
            return etapa<OrdenTallerRevision>(idOrdenTaller, tipoConexion);
        }

        public int guardarTallerEnTaller(OrdenTallerEnTaller ordenTallerEnTaller, TipoConexion tipoConexion)
        {
            return (int)agregar(ordenTallerEnTaller, tipoConexion);
        }

        public int actualizarTallerEnTaller(OrdenTallerEnTaller ordenTallerEnTaller, TipoConexion tipoConexion)
        {
            return (int)actualizar(ordenTallerEnTaller, tipoConexion);
        }

        public OrdenTallerEnTaller obtenerTallerEnTaller(long idOrdenTaller, TipoConexion tipoConexion)
        {
            return etapa<OrdenTallerEnTaller>(idOrdenTaller, tipoConexion);
        }

        public int guardarTallerFinalizado(OrdenTallerFinalizado ordenTallerFinalizado, TipoConexion tipoConexion)
        {
            return (int)agregar(ordenTallerFinalizado, tipoConexion);
        }

        public int actualizarTallerFinalizado(OrdenTallerFinalizado ordenTallerFinalizado, TipoConexion tipoConexion)
        {
            return (int)actualizar(ordenTallerFinalizado, tipoConexion);
        }

        public OrdenTallerFinalizado obtenerTallerFinalizado(long idOrdenTaller, TipoConexion tipoConexion)
        {
            return etapa<OrdenTallerFinalizado>(idOrdenTaller, tipoConexion);
        }

        public int guardarTallerEntregado(OrdenTallerEntregado ordenTallerEntregado, TipoConexion tipoConexion)
        {
            return (int)agregar(ordenTallerEntregado, tipoConexion);
        }

        public int actualizarTallerEntregado(OrdenTallerEntregado ordenTallerEntregado, TipoConexion tipoConexion)
        {
            return (int)actualizar(ordenTallerEntregado, tipoConexion);
        }

        public OrdenTallerEntregado obtenerTallerEntregado(long idOrdenTaller, TipoConexion tipoConexion)
        {
            return etapa<OrdenTallerEntregado>(idOrdenTaller, tipoConexion);
        }

        public List<FallaGeneralTaller> fallasTaller(string[] codigosFalla)
        {
            // An empty array removes the WHERE clause and lists every fault; a null array throws
            // when Length is read. This query passes no connection type.
            return leer<FallaGeneralTaller>("SELECT * FROM FallaGeneralTaller" + (codigosFalla.Length > 0 ? " WHERE codigo IN @codigosFalla" : "") + " ORDER BY codigo", new { codigosFalla });
        }

        public FallaGeneralTaller fallaPorCodigo(string codigoFalla, TipoConexion tipoConexion)
        {
            return leerPrimero<FallaGeneralTaller>("SELECT * FROM FallaGeneralTaller WHERE codigo = @codigoFalla", new { codigoFalla }, tipoConexion);
        }

        public int guardarFallaTaller(FallaGeneralTaller fallaGeneralTaller, TipoConexion tipoConexion)
        {
            // Id 0 inserts, anything else updates; the result is collapsed to 1 if the base call
            // returned a positive value, otherwise 0.
            return (fallaGeneralTaller.idFallaGeneralTaller == 0 ? agregar(fallaGeneralTaller, tipoConexion) : actualizar(fallaGeneralTaller, tipoConexion)) > 0 ? 1 : 0;
        }

        public int eliminarFallaTaller(FallaGeneralTaller fallaGeneralTaller, TipoConexion tipoConexion)
        {
            return ejecutar("DELETE FROM FallaGeneralTaller WHERE idFallaGeneralTaller = @idFallaGeneralTaller", fallaGeneralTaller, tipoConexion);
        }

        public ReporteLogisticaTaller guardarReporteLogisticaTaller(ReporteLogisticaTaller reporteLogisticaTaller, TipoConexion tipoConexion)
        {
            // Id 0 means a new report is inserted; otherwise the existing one is updated. The same
            // object is returned in both cases.
            if (reporteLogisticaTaller.idReporteLogisticaTaller == 0)
                agregar(reporteLogisticaTaller, tipoConexion);
            else
                actualizar(reporteLogisticaTaller, tipoConexion);
            return reporteLogisticaTaller;
        }

        public ReporteLogisticaTaller obtenerReporteLogisticaTaller(long idReporteLogisticaTaller, TipoConexion tipoConexion)
        {
            return leerPrimero<ReporteLogisticaTaller>("SELECT * FROM ReporteLogisticaTaller WHERE idReporteLogisticaTaller = @idReporteLogisticaTaller", new { idReporteLogisticaTaller }, tipoConexion);
        }

        public int asignarOrdenTaller(long idOrdenTaller, ReporteLogisticaTaller reporteLogisticaTaller, TipoConexion tipoConexion)
        {
            // Links one order to a report by storing the report id on the order; returns the rows
            // affected.
            return ejecutar("UPDATE OrdenTaller SET idReporteLogisticaTaller = @idReporteLogisticaTaller WHERE idOrdenTaller = @idOrdenTaller",
                new { idOrdenTaller, reporteLogisticaTaller.idReporteLogisticaTaller }, tipoConexion);
        }

        public List<ReporteLogisticaTaller> ordenesLogisticaTaller(long idOrdenTaller, DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion)
        {
            // With idOrdenTaller 0 the reports are filtered by their own fecha in the range;
            // otherwise only the report referenced by that order is returned and the dates are
            // ignored.
            return leer<ReporteLogisticaTaller>("SELECT * FROM ReporteLogisticaTaller WHERE IF(@idOrdenTaller = 0, " + enFechas
                + ", idReporteLogisticaTaller IN (SELECT idReporteLogisticaTaller FROM OrdenTaller WHERE idOrdenTaller = @idOrdenTaller)) ORDER BY idReporteLogisticaTaller",
                new { idOrdenTaller, fechaInicio, fechaFin }, tipoConexion);
        }
    }
}
