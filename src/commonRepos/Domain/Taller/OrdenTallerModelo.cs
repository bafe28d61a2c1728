/*
 * Drives workshop orders through their stages. It creates or updates the order, stores its
 * revision, in-workshop, finished and delivered steps, advances its flow, manages general faults
 * and logistics reports, and produces order listings. Each stage save inserts when its id is 0 and
 * updates otherwise. Saving the in-workshop stage is the only step that also writes inventory
 * movements, through the AjustesTallerModelo field, which first receives this model's connection
 * type. Every call except fallasTaller passes the inherited tipoConexion.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;
using System.Data;

namespace Domain.Models
{
    public class OrdenTallerModelo : ModoConexion
    {
        IRepositorioOrdenTaller repositorioOrdenTaller;
        /// <summary>
        /// Created with the model and reused for every in-workshop save; its connection type is
        /// overwritten on each of those saves.
        /// </summary>
        AjustesTallerModelo ajustesTallerModelo = new AjustesTallerModelo();
        public OrdenTallerModelo()
        {
            repositorioOrdenTaller = new RepositorioOrdenTaller();
        }

        /// <summary>
        /// Returns the repository's insert result when idOrdenTaller is 0, and the update result
        /// otherwise.
        /// </summary>
        public long guardar(OrdenTaller ordenTaller)
        {
            if (ordenTaller.idOrdenTaller == 0)
            {
                return repositorioOrdenTaller.entityAdd(ordenTaller, tipoConexion);
            }

            return repositorioOrdenTaller.entityUpdate(ordenTaller, tipoConexion);
        }

        /// <summary>
        /// Forwards the id, the date range and both flags; incluirRapidos is false unless the
        /// caller sets it.
        /// </summary>
        public List<OrdenTaller> ordenes(long idOrdenTaller, System.DateTime fechaInicio, System.DateTime fechaFin, bool todosNoEntregados, bool incluirRapidos = false)
        {
            return repositorioOrdenTaller.ordenes(idOrdenTaller, fechaInicio, fechaFin, todosNoEntregados, incluirRapidos, tipoConexion);
        }

        public List<ReporteLogisticaTaller> ordenesLogisticaTaller(int idOrdenTaller, System.DateTime fechaInicio, System.DateTime fechaFin)
        {
            return repositorioOrdenTaller.ordenesLogisticaTaller(idOrdenTaller, fechaInicio, fechaFin, tipoConexion);
        }

        public int avanzarFlujo(FlujoOrdenTaller flujoOrdenTaller)
        {
            return repositorioOrdenTaller.avanzarFlujo(flujoOrdenTaller, tipoConexion);
        }

        public FlujoOrdenTaller obtenerFlujoOrdenTaller(long idOrdenTaller)
        {
            return repositorioOrdenTaller.obtenerFlujoOrdenTaller(idOrdenTaller, tipoConexion);
        }

        /// <summary>
        /// Revision stage: inserts when idOrdenTallerRevision is 0, otherwise updates, and returns
        /// the repository's count.
        /// </summary>
        public int guardarTallerRevision(OrdenTallerRevision ordenTallerRevision)
        {
            if (ordenTallerRevision.idOrdenTallerRevision == 0)
            {
                return repositorioOrdenTaller.guardarTallerRevision(ordenTallerRevision, tipoConexion);
            }

            return repositorioOrdenTaller.actualizarTallerRevision(ordenTallerRevision, tipoConexion);
        }

        public OrdenTallerRevision obtenerTallerRevision(long idOrdenTaller)
        {
            return repositorioOrdenTaller.obtenerTallerRevision(idOrdenTaller, tipoConexion);
        }

        public int guardarTallerEnTaller(OrdenTallerEnTaller ordenTallerEnTaller, OrdenTaller ordenTaller)
        {
            // res starts at -1 but is always replaced by the insert or update result. Only a
            // positive result triggers the movements below, so a failed stage save writes no
            // inventory.
            int res = -1;
            if (ordenTallerEnTaller.idOrdenTallerEnTaller == 0)
            {
                res = repositorioOrdenTaller.guardarTallerEnTaller(ordenTallerEnTaller, tipoConexion);
            }
            else
            {
                res = repositorioOrdenTaller.actualizarTallerEnTaller(ordenTallerEnTaller, tipoConexion);
            }

            if (res > 0)
            {
                // Copies this model's connection type, so the movements land on the same
                // connection as the stage record just saved.
                ajustesTallerModelo.tipoConexion = tipoConexion;
                ajustesTallerModelo.guardarMovimientosEnTaller(ordenTallerEnTaller, ordenTaller);
            }
            return res;
        }

        public OrdenTallerEnTaller obtenerTallerEnTaller(long idOrdenTaller)
        {
            return repositorioOrdenTaller.obtenerTallerEnTaller(idOrdenTaller, tipoConexion);
        }

        public int guardarTallerFinalizado(OrdenTallerFinalizado ordenTallerFinalizado)
        {
            // Follows the same insert-or-update rule as the other stage saves, keyed on
            // idOrdenTallerFinalizado.
            if (ordenTallerFinalizado.idOrdenTallerFinalizado == 0)
            {
                return repositorioOrdenTaller.guardarTallerFinalizado(ordenTallerFinalizado, tipoConexion);
            }

            return repositorioOrdenTaller.actualizarTallerFinalizado(ordenTallerFinalizado, tipoConexion);
        }

        public OrdenTallerFinalizado obtenerTallerFinalizado(long idOrdenTaller)
        {
            return repositorioOrdenTaller.obtenerTallerFinalizado(idOrdenTaller, tipoConexion);
        }

        public int guardarTallerEntregado(OrdenTallerEntregado ordenTallerEntregado)
        {
            if (ordenTallerEntregado.idOrdenTallerEntregado == 0)
            {
                return repositorioOrdenTaller.guardarTallerEntregado(ordenTallerEntregado, tipoConexion);
            }

            return repositorioOrdenTaller.actualizarTallerEntregado(ordenTallerEntregado, tipoConexion);
        }

        public OrdenTallerEntregado obtenerTallerEntregado(long idOrdenTaller)
        {
            return repositorioOrdenTaller.obtenerTallerEntregado(idOrdenTaller, tipoConexion);
        }

        public List<FallaGeneralTaller> fallasTaller(params string[] codigosFalla)
        {
            // Accepts any number of codes, including none, and forwards the array without a
            // connection type.
            return repositorioOrdenTaller.fallasTaller(codigosFalla);
        }
        public FallaGeneralTaller fallaPorCodigo(string codigoFalla)
        {
            return repositorioOrdenTaller.fallaPorCodigo(codigoFalla, tipoConexion);
        }
        public int guardarFallaTaller(FallaGeneralTaller fallaGeneralTaller)
        {
            return repositorioOrdenTaller.guardarFallaTaller(fallaGeneralTaller, tipoConexion);
        }
        public int eliminarFallaTaller(FallaGeneralTaller fallaGeneralTaller)
        {
            return repositorioOrdenTaller.eliminarFallaTaller(fallaGeneralTaller, tipoConexion);
        }
        public DataTable ordenesTaller(System.DateTime fechaInicio, System.DateTime fechaFin, EstatusOrdenTaller estatus)
        {
            // Returns an untyped DataTable of the orders in the date range that have the given
            // status.
            return repositorioOrdenTaller.ordenesTaller(fechaInicio, fechaFin, estatus, tipoConexion);
        }

        /* LOGISTICA */
        public ReporteLogisticaTaller guardarReporteLogisticaTaller(ReporteLogisticaTaller reporteLogisticaTaller)
        {
           // Returns the logistics report object that the repository hands back after saving.
           return repositorioOrdenTaller.guardarReporteLogisticaTaller(reporteLogisticaTaller, tipoConexion);
        }
        public ReporteLogisticaTaller obtenerReporteLogisticaTaller(int idReporteLogisticaTaller)
        {
            return repositorioOrdenTaller.obtenerReporteLogisticaTaller(idReporteLogisticaTaller, tipoConexion);
        }

        public int asignarOrdenTaller(long idOrdenTaller, ReporteLogisticaTaller reporteLogisticaTaller)
        {
            // Ties an order to a logistics report and returns the repository's count.
            return repositorioOrdenTaller.asignarOrdenTaller(idOrdenTaller, reporteLogisticaTaller, tipoConexion);
        }

    }
}
