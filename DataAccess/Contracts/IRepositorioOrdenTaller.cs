/*
 * Defines access to OrdenTaller records and their stage entities. OrdenTallerRevision,
 * OrdenTallerEnTaller, OrdenTallerFinalizado and OrdenTallerEntregado each have a guardar, an
 * actualizar and an obtener member: guardar and actualizar return int, and obtener looks the stage
 * up by idOrdenTaller. FlujoOrdenTaller, FallaGeneralTaller and ReporteLogisticaTaller have
 * members of their own. Every member except fallasTaller takes a TipoConexion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioOrdenTaller
    {
        int actualizarTallerEnTaller(OrdenTallerEnTaller ordenTallerEnTaller, TipoConexion tipoConexion);
        int actualizarTallerEntregado(OrdenTallerEntregado ordenTallerEntregado, TipoConexion tipoConexion);
        int actualizarTallerFinalizado(OrdenTallerFinalizado ordenTallerFinalizado, TipoConexion tipoConexion);
        int actualizarTallerRevision(OrdenTallerRevision ordenTallerRevision, TipoConexion tipoConexion);
        /// <summary>
        /// Takes an order id together with a ReporteLogisticaTaller, the type that
        /// guardarReporteLogisticaTaller returns.
        /// </summary>
        int asignarOrdenTaller(long idOrdenTaller, ReporteLogisticaTaller reporteLogisticaTaller, TipoConexion tipoConexion);
        /// <summary>
        /// Takes the FlujoOrdenTaller type that obtenerFlujoOrdenTaller returns, so a fetched flow
        /// can be passed straight back.
        /// </summary>
        int avanzarFlujo(FlujoOrdenTaller flujoOrdenTaller, TipoConexion tipoConexion);
        int eliminarFallaTaller(FallaGeneralTaller fallaGeneralTaller, TipoConexion tipoConexion);
        long entityAdd(OrdenTaller ordenTaller, TipoConexion tipoConexion);
        long entityUpdate(OrdenTaller ordenTaller, TipoConexion tipoConexion);
        /// <summary>
        /// Looks up a single falla by one codigo string. fallasTaller takes an array of codes in
        /// one call.
        /// </summary>
        FallaGeneralTaller fallaPorCodigo(string codigoFalla, TipoConexion tipoConexion);
        /// <summary>
        /// The only member here without a TipoConexion parameter.
        /// </summary>
        List<FallaGeneralTaller> fallasTaller(string[] codigosFalla);
        int guardarFallaTaller(FallaGeneralTaller fallaGeneralTaller, TipoConexion tipoConexion);
        ReporteLogisticaTaller guardarReporteLogisticaTaller(ReporteLogisticaTaller reporteLogisticaTaller, TipoConexion tipoConexion);
        int guardarTallerEnTaller(OrdenTallerEnTaller ordenTallerEnTaller, TipoConexion tipoConexion);
        int guardarTallerEntregado(OrdenTallerEntregado ordenTallerEntregado, TipoConexion tipoConexion);
        int guardarTallerFinalizado(OrdenTallerFinalizado ordenTallerFinalizado, TipoConexion tipoConexion);
        int guardarTallerRevision(OrdenTallerRevision ordenTallerRevision, TipoConexion tipoConexion);
        FlujoOrdenTaller obtenerFlujoOrdenTaller(long idOrdenTaller, TipoConexion tipoConexion);
        ReporteLogisticaTaller obtenerReporteLogisticaTaller(long idReporteLogisticaTaller, TipoConexion tipoConexion);
        OrdenTallerEnTaller obtenerTallerEnTaller(long idOrdenTaller, TipoConexion tipoConexion);
        OrdenTallerEntregado obtenerTallerEntregado(long idOrdenTaller, TipoConexion tipoConexion);
        OrdenTallerFinalizado obtenerTallerFinalizado(long idOrdenTaller, TipoConexion tipoConexion);
        OrdenTallerRevision obtenerTallerRevision(long idOrdenTaller, TipoConexion tipoConexion);
        /// <summary>
        /// Takes an order id, a fechaInicio–fechaFin range and two flags in one call, and returns
        /// typed OrdenTaller objects.
        /// </summary>
        List<OrdenTaller> ordenes(long idOrdenTaller, DateTime fechaInicio, DateTime fechaFin, bool todosNoEntregados, bool incluirRapidos, TipoConexion tipoConexion);
        List<ReporteLogisticaTaller> ordenesLogisticaTaller(long idOrdenTaller, DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion);
        /// <summary>
        /// Returns a DataTable filtered by an EstatusOrdenTaller value. ordenes and
        /// ordenesLogisticaTaller return typed lists instead.
        /// </summary>
        DataTable ordenesTaller(DateTime fechaInicio, DateTime fechaFin, EstatusOrdenTaller estatus, TipoConexion tipoConexion);
    }
}
