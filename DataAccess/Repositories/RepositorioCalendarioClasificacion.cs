/*
 * Stores and reads a branch's purchase calendar and its ABC classification runs. A classification
 * run is a CalendarioClasificacion row. procesarInformacion fills ProductoClasificacion with each
 * product's share of the branch inventory value for that run and returns the rows ranked.
 * actualizarClasificacionPorcentaje writes the cumulative percentage and class of one of those
 * rows. A later procesarInformacion call with ActualizarClasificacion copies the classes onto
 * ProductoSucursal. Purchase-calendar entries are matched by branch and by the month or the day of
 * their date, ignoring the time.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System.Data;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Clasificación ABC de los productos de una sucursal por su parte del valor del inventario (existencia por precio de compra).
    /// </summary>
    public class RepositorioCalendarioClasificacion : RepositorioBase, IRepositorioCalendarioClasificacion
    {
        public void actualizarClasificacionPorcentaje(double porcentajeClasificacion, int clasificacionActual, string nombreClasificacion, long idProductoAct, long idSucursalAct, TipoConexion tipoConexion)
        {
            // Writes the cumulative percentage and class name into one ProductoClasificacion row.
            // clasificacionActual is compared with the row key idProductoClasificacion, and the
            // product and branch must also match, so a key belonging to another product or branch
            // updates nothing.
            ejecutar("UPDATE ProductoClasificacion SET porcentajeAcumulado = @porcentajeClasificacion, clasificacion = @nombreClasificacion "
                + "WHERE idProductoClasificacion = @clasificacionActual AND idProducto = @idProductoAct AND idSucursal = @idSucursalAct",
                new { porcentajeClasificacion, clasificacionActual, nombreClasificacion, idProductoAct, idSucursalAct }, tipoConexion);
        }

        public int eliminarCalendarioCompras(CalendarioCompras calendarioCompras, TipoConexion tipoConexion)
        {
            return ejecutar("DELETE FROM CalendarioCompras WHERE idCalendarioCompras = @idCalendarioCompras", calendarioCompras, tipoConexion);
        }

        public long entityAdd(CalendarioClasificacion calendarioClasificacion, TipoConexion tipoConexion)
        {
            return agregar(calendarioClasificacion, tipoConexion);
        }

        public IEnumerable<CalendarioClasificacion> entityList()
        {
            // Newest run first, by descending key.
            return leer<CalendarioClasificacion>("SELECT * FROM CalendarioClasificacion ORDER BY idCalendarioClasificacion DESC");
        }

        public int guardarCalendarioCompras(CalendarioCompras calendarioCompras, TipoConexion tipoConexion)
        {
            return (int)agregar(calendarioCompras, tipoConexion);
        }

        /// <summary>
        /// Las entradas del calendario de compras de la sucursal en el mes de la fecha dada.
        /// </summary>
        public List<CalendarioCompras> listaCalendarioCompras(CalendarioCompras calendarioCompras, TipoConexion tipoConexion)
        {
            // YEAR and MONTH of @fecha select a whole calendar month, so any day of a month
            // returns all of that month's entries for the branch, earliest date first.
            return leer<CalendarioCompras>("SELECT * FROM CalendarioCompras WHERE idSucursal = @idSucursal AND YEAR(fecha) = YEAR(@fecha) AND MONTH(fecha) = MONTH(@fecha) ORDER BY fecha",
                calendarioCompras, tipoConexion);
        }

        public CalendarioCompras obtenerCalendarioCompras(CalendarioCompras calendarioCompras, TipoConexion tipoConexion)
        {
            // DATE() drops the time of day on both sides, so a stored entry matches whatever hour
            // @fecha carries; only the first match is returned.
            return leerPrimero<CalendarioCompras>("SELECT * FROM CalendarioCompras WHERE idProveedor = @idProveedor AND idSucursal = @idSucursal AND DATE(fecha) = DATE(@fecha)",
                calendarioCompras, tipoConexion);
        }

        public CalendarioClasificacion obtenerUltimaClasificacion(TipoConexion local)
        {
            // The run with the highest key; the query needs no parameters.
            return leerPrimero<CalendarioClasificacion>("SELECT * FROM CalendarioClasificacion ORDER BY idCalendarioClasificacion DESC LIMIT 1", null, local);
        }

        /// <summary>
        /// ObtenerProcesar: reparte el valor del inventario de la sucursal entre sus productos (una vez por ejecución) y los regresa del mayor al menor;
        /// ActualizarClasificacion: pasa la clasificación calculada a cada producto de la sucursal.
        /// </summary>
        public DataTable procesarInformacion(CalendarioClasificacion calendarioClasificacion, TipoConexion tipoConexion)
        {
            // Both modes share these parameters; only the insert reads idSucursal.
            var parametros = new { calendarioClasificacion.idCalendarioClasificacion, calendarioClasificacion.idSucursal };
            // The update copies classes from rows already inserted for this run, so the
            // distribution mode must run first for the same idCalendarioClasificacion.
            if (calendarioClasificacion.opcion == OpcionesReporte.ActualizarClasificacion)
                ejecutar("UPDATE ProductoSucursal ps JOIN ProductoClasificacion pc ON pc.idProducto = ps.idProducto AND pc.idSucursal = ps.idSucursal "
                    + "SET ps.clasificacion = pc.clasificacion WHERE pc.idCalendarioClasificacion = @idCalendarioClasificacion", parametros, tipoConexion);
            else
                ejecutar("INSERT INTO ProductoClasificacion (idCalendarioClasificacion, idProducto, idSucursal, porcentaje) "
                    + "SELECT @idCalendarioClasificacion, ps.idProducto, ps.idSucursal, ps.existencia * p.precioCompra * 100 / t.total "
                    + "FROM ProductoSucursal ps JOIN Producto p ON p.idProducto = ps.idProducto "
                    + "JOIN (SELECT SUM(s.existencia * r.precioCompra) total FROM ProductoSucursal s JOIN Producto r ON r.idProducto = s.idProducto WHERE s.idSucursal = @idSucursal) t "
                    + "WHERE ps.idSucursal = @idSucursal AND ps.existencia * p.precioCompra > 0 "
                    + "AND NOT EXISTS (SELECT 1 FROM ProductoClasificacion c WHERE c.idCalendarioClasificacion = @idCalendarioClasificacion)", parametros, tipoConexion);
            // Ranks the run's rows by share, largest first, with idProducto breaking ties, so fila
            // runs 1, 2, 3 in that order in either mode.
            return tabla("SELECT ROW_NUMBER() OVER (ORDER BY porcentaje DESC, idProducto) fila, idProductoClasificacion, porcentaje, porcentajeAcumulado, clasificacion, idProducto, idSucursal "
                + "FROM ProductoClasificacion WHERE idCalendarioClasificacion = @idCalendarioClasificacion ORDER BY fila", parametros, tipoConexion);
        }

        /// <summary>
        /// Los productos del proveedor en la sucursal, con su existencia y clasificación.
        /// </summary>
        public DataTable proveedorCompras(CalendarioCompras calendarioCompras, TipoConexion tipoConexion)
        {
            // Delegates to RepositorioProveedor with the calendar entry's provider and branch. The
            // result is cast to DataTable, which throws InvalidCastException if it is any other
            // type.
            return (DataTable)new RepositorioProveedor().productosProveedor(calendarioCompras.idProveedor, calendarioCompras.idSucursal, true, tipoConexion);
        }
    }
}
