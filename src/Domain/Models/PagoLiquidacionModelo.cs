/*
 * Saves settlement payments and reads them back, either as a report-driven list or by id, all over
 * the inherited tipoConexion. Saving chooses insert or update from idPagoLiquidacion and returns
 * the repository's long.
 */
namespace Domain.Models
{
    using Common.Entities;
    using Common.Objetos;
    using System.Collections.Generic;

    public class PagoLiquidacionModelo : ModoConexion
    {
        private DataAccess.Contracts.IRepositorioPagoLiquidacion repositorioPagoLiquidacion;

        public PagoLiquidacionModelo()
        {
            repositorioPagoLiquidacion = new DataAccess.Repositories.RepositorioPagoLiquidacion();
        }
        public long guardar(PagoLiquidacion pagoLiquidacion)
        {
            long idPagoLiquidacion = 0;

            // idPagoLiquidacion 0 inserts a new payment; any other value updates it. For example,
            // id 3 updates and returns what entityUpdate reports.
            if (pagoLiquidacion.idPagoLiquidacion == 0)
            {
                idPagoLiquidacion = repositorioPagoLiquidacion.entityAdd(pagoLiquidacion, this.tipoConexion);
            }
            else
            {
                idPagoLiquidacion = repositorioPagoLiquidacion.entityUpdate(pagoLiquidacion, this.tipoConexion);
            }

            return idPagoLiquidacion;
        }

        /// <summary>
        /// The ReporteDTO is forwarded as the filter.
        /// </summary>
        public IEnumerable<PagoLiquidacion> listadoFaturas(ReporteDTO reporteDTO)
        {
            return repositorioPagoLiquidacion.listadoFaturas(reporteDTO, this.tipoConexion);
        }
        /// <summary>
        /// Looks up one settlement payment by its id.
        /// </summary>
        public PagoLiquidacion buscarPagoLiquidacionPorId(long idPagoLiquidacion)
        {
            return repositorioPagoLiquidacion.buscarPagoLiquidacionPorId(idPagoLiquidacion, this.tipoConexion);
        }
    }
}
