/*
 * Promotions with a running consecutivo: a new promotion gets the next number when none is given,
 * and lookups by base product or by line use VIGENTE to keep only active promotions whose range
 * includes today.
 */
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    public class RepositorioPromocion : RepositorioBase, IRepositorioPromocion
    {
        /// <summary>
        /// Compares days only, so a promotion is current for the whole of its start day and the
        /// whole of its end day.
        /// </summary>
        const string VIGENTE = "activo = 1 AND CURDATE() BETWEEN DATE(fechaInicio) AND DATE(fechaFin)";

        public Promocion buscarPromocion(int consecutivo, TipoConexion tipoConexion)
        {
            return leerPrimero<Promocion>("SELECT * FROM Promocion WHERE consecutivo = @consecutivo", new { consecutivo }, tipoConexion);
        }

        public IEnumerable<Promocion> buscarPromocionProducto(long productoBase, TipoConexion tipoConexion)
        {
            return leer<Promocion>("SELECT * FROM Promocion WHERE productoBase = @productoBase AND " + VIGENTE, new { productoBase }, tipoConexion);
        }

        public long entityAdd(Promocion promocion, TipoConexion tipoConexion)
        {
            if (promocion.consecutivo == 0)
                promocion.consecutivo = primero<int>("SELECT COALESCE(MAX(consecutivo), 0) + 1 FROM Promocion", null, tipoConexion);
            return agregar(promocion, tipoConexion);
        }

        public long entityUpdate(Promocion promocion, TipoConexion tipoConexion)
        {
            return actualizar(promocion, tipoConexion);
        }

        public IEnumerable<Promocion> listaPromociones(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // An overlap test: a promotion is listed when any of its days fall inside the report
            // range. For example, one running from day 10 to day 20 appears in a report for days
            // 15 to 31. Both bounds come from the DTO's fechaInicio and fechaFin.
            return leer<Promocion>("SELECT * FROM Promocion WHERE fechaInicio <= @fechaFin AND fechaFin >= @fechaInicio ORDER BY consecutivo", reporteDTO, tipoConexion);
        }

        public List<Linea> obtenerLineasPromocion()
        {
            // Returns each line once, and only lines with a positive idLinea and a current
            // promotion.
            return leer<Linea>("SELECT DISTINCT idLinea FROM Promocion WHERE idLinea > 0 AND " + VIGENTE);
        }

        public int promocionExistente(long productoBase, TipoConexion tipoConexion)
        {
            return primero<int>("SELECT COUNT(*) FROM Promocion WHERE productoBase = @productoBase AND " + VIGENTE, new { productoBase }, tipoConexion);
        }

        public Promocion promocionPorId(long idPromocion, TipoConexion tipoConexion)
        {
            return leerPrimero<Promocion>("SELECT * FROM Promocion WHERE idPromocion = @idPromocion", new { idPromocion }, tipoConexion);
        }
    }
}
