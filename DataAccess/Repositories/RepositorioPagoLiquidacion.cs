/*
 * Reads, inserts and updates settlement payments; the save and update calls go straight to the
 * base methods.
 */
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioPagoLiquidacion : RepositorioBase, IRepositorioPagoLiquidacion
    {
        public PagoLiquidacion buscarPagoLiquidacionPorId(long idPagoLiquidacion, TipoConexion tipoConexion)
        {
            // Null when no payment has that id.
            return leerPrimero<PagoLiquidacion>("SELECT * FROM PagoLiquidacion WHERE idPagoLiquidacion = @idPagoLiquidacion",
                new { idPagoLiquidacion }, tipoConexion);
        }

        public long entityAdd(PagoLiquidacion pagoLiquidacion, TipoConexion tipoConexion)
        {
            return agregar(pagoLiquidacion, tipoConexion);
        }

        public long entityUpdate(PagoLiquidacion pagoLiquidacion, TipoConexion tipoConexion)
        {
            return actualizar(pagoLiquidacion, tipoConexion);
        }

        public IEnumerable<PagoLiquidacion> listadoFaturas(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // Compares only the date part of fechaPago, both ends inclusive, ordered by payment
            // time.
            return leer<PagoLiquidacion>("SELECT * FROM PagoLiquidacion WHERE DATE(fechaPago) BETWEEN DATE(@fechaInicio) AND DATE(@fechaFin) ORDER BY fechaPago",
                new { reporteDTO.fechaInicio, reporteDTO.fechaFin }, tipoConexion);
        }
    }
}
