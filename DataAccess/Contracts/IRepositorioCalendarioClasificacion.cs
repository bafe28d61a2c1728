/*
 * Declares the repository contract for CalendarioClasificacion and CalendarioCompras records. Most
 * members take a TipoConexion. entityList takes no arguments, and procesarInformacion and
 * proveedorCompras return raw DataTable results instead of entities.
 */
using System.Collections.Generic;
using System.Data;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioCalendarioClasificacion
    {
        /// <summary>
        /// Takes the percentage, the current classification number and name, and the product and
        /// sucursal ids as separate arguments instead of an entity, and returns nothing.
        /// </summary>
        void actualizarClasificacionPorcentaje(double porcentajeClasificacion, int clasificacionActual, string nombreClasificacion, long idProductoAct, long idSucursalAct, TipoConexion tipoConexion);
        int eliminarCalendarioCompras(CalendarioCompras calendarioCompras, TipoConexion tipoConexion);
        long entityAdd(CalendarioClasificacion calendarioClasificacion, TipoConexion tipoConexion);
        IEnumerable<CalendarioClasificacion> entityList();
        int guardarCalendarioCompras(CalendarioCompras calendarioCompras, TipoConexion tipoConexion);
        List<CalendarioCompras> listaCalendarioCompras(CalendarioCompras calendarioCompras, TipoConexion tipoConexion);
        CalendarioCompras obtenerCalendarioCompras(CalendarioCompras calendarioCompras, TipoConexion tipoConexion);
        /// <summary>
        /// Takes only a connection, here named local, and returns a single CalendarioClasificacion.
        /// </summary>
        CalendarioClasificacion obtenerUltimaClasificacion(TipoConexion local);
        DataTable procesarInformacion(CalendarioClasificacion calendarioClasificacion, TipoConexion tipoConexion);
        DataTable proveedorCompras(CalendarioCompras calendarioCompras, TipoConexion tipoConexion);
    }
}
