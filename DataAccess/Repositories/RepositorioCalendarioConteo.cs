/*
 * Saves, updates and looks up the count scheduled for a branch on a given day.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioCalendarioConteo : RepositorioBase, IRepositorioCalendarioConteo
    {
        public long entityAdd(CalendarioConteo calendarioConteo, TipoConexion tipoConexion)
        {
            return agregar(calendarioConteo, tipoConexion);
        }

        public long entityUpdate(CalendarioConteo calendarioConteo, TipoConexion tipoConexion)
        {
            return actualizar(calendarioConteo, tipoConexion);
        }

        /// <summary>
        /// El conteo programado para la sucursal y el día pedidos.
        /// </summary>
        public CalendarioConteo listadoCalendario(CalendarioConteo calendarioConteo, TipoConexion tipoConexion)
        {
            // DATE() compares whole days, so the time part of @fecha is ignored; if several rows
            // share the day, only the first is returned.
            return leerPrimero<CalendarioConteo>("SELECT * FROM CalendarioConteo WHERE idSucursal = @idSucursal AND DATE(fecha) = DATE(@fecha)", calendarioConteo, tipoConexion);
        }
    }
}
