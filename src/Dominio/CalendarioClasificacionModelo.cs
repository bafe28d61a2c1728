/*
 * Stores a classification run, then grades its products A or B by their cumulative percentage and
 * writes each product's running total and letter back through the repository. guardar inserts a
 * run whose id is 0 and hands it to procesarInformacion. That method fetches rows with opcion
 * ObtenerProcesar, walks them in the private overload, and on success calls the repository again
 * with opcion ActualizarClasificacion. The same repository procesarInformacion call serves each
 * step, and the entity's opcion is set just before every call. The remaining methods forward
 * purchase calendar requests to the repository.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;
using System.Data;

namespace Domain.Models
{
    public class CalendarioClasificacionModelo : ModoConexion
    {
        private IRepositorioCalendarioClasificacion repositorioCalendarioClasificacion;

        public CalendarioClasificacionModelo()
        {
            this.repositorioCalendarioClasificacion = new RepositorioCalendarioClasificacion();
        }

        public long guardar(CalendarioClasificacion calendarioClasificacion)
        {
            // A run that already has an id skips the insert but is still processed, so saving it
            // again only reprocesses it; a negative id is returned unchanged.
            long resultado = calendarioClasificacion.idCalendarioClasificacion;

            if (resultado == 0)
                resultado = repositorioCalendarioClasificacion.entityAdd(calendarioClasificacion, tipoConexion);

            if (resultado > 0)
            {
                // The id is narrowed to int, and opcion is set so the repository returns the rows
                // to classify. guardar then returns the id from procesarInformacion instead of the
                // insert result.
                calendarioClasificacion.idCalendarioClasificacion = (int)resultado;
                calendarioClasificacion.opcion = OpcionesReporte.ObtenerProcesar;
                resultado = procesarInformacion(calendarioClasificacion);
            }

            return resultado;
        }

        public long procesarInformacion(CalendarioClasificacion calendarioClasificacion)
        {

            DataTable informacion = repositorioCalendarioClasificacion.procesarInformacion(calendarioClasificacion, tipoConexion);

            // A null or empty table skips both the grading and the final update, but the run id is
            // still returned.
            if (informacion != null && informacion.Rows.Count > 0)
            {
                int resultado = procesarInformacion(informacion);

                // Only a full pass, returned as 1, triggers the second repository call. On 0, the
                // percentages already written row by row are not undone here.
                if (resultado == 1)
                {
                    calendarioClasificacion.opcion = OpcionesReporte.ActualizarClasificacion;
                    repositorioCalendarioClasificacion.procesarInformacion(calendarioClasificacion, tipoConexion);
                }

            }

            return calendarioClasificacion.idCalendarioClasificacion;

        }

        /// <summary>
        /// Walks the rows in table order, adding each row's percentage to a running total and
        /// writing that total with the current letter. The letter switches from A to B after the
        /// write for the row where the total reaches 70, so that row stays A. Example: 40, 25, 10
        /// and 5 give totals 40 A, 65 A, 75 A, then 80 B. Returns 1 on success and 0 if any parse
        /// or repository call throws.
        /// </summary>
        private int procesarInformacion(DataTable informacionClasificar)
        {

            int resultado = -1;

            try
            {

                double porcentajeClasificacion = 0;
                double porcentajeProducto = 0;
                int filaActual = 0;
                int clasificacionActual = 0;
                string nombreClasificacion = "A";
                long idProductoAct = 0, idSucursalAct = 0;

                foreach (DataRow row in informacionClasificar.Rows)
                {
                    // Each cell is parsed from its string form, so a null or non-numeric value
                    // throws and falls into the catch, which returns 0.
                    filaActual = int.Parse(row["fila"].ToString());
                    clasificacionActual = int.Parse(row["idProductoClasificacion"].ToString());
                    porcentajeProducto = double.Parse(row["porcentaje"].ToString());
                    idProductoAct = long.Parse(row["idProducto"].ToString());
                    idSucursalAct = long.Parse(row["idSucursal"].ToString());
                    porcentajeClasificacion += porcentajeProducto;

                    repositorioCalendarioClasificacion.actualizarClasificacionPorcentaje(porcentajeClasificacion, clasificacionActual, nombreClasificacion, idProductoAct, idSucursalAct, tipoConexion);

                    if (porcentajeClasificacion >= 70)
                    {
                        nombreClasificacion = "B";
                    }
                }

                resultado = 1;
            }
            catch
            {
                resultado = 0;
            }

            return resultado;
        }

        public IEnumerable<CalendarioClasificacion> listaEjecuciones()
        {
            return repositorioCalendarioClasificacion.entityList();
        }

        public CalendarioClasificacion obtenerUltimaClasificacion()
        {
            // Always reads from the local connection, not from this instance's tipoConexion.
            return repositorioCalendarioClasificacion.obtenerUltimaClasificacion(TipoConexion.Local);
        }

        /// <summary>
        /// Returns the repository table as is, with whatever opcion the caller set, and does no
        /// grading.
        /// </summary>
        public DataTable obtenerCalculadorCompras(CalendarioClasificacion calendarioClasificacion)
        {
            return repositorioCalendarioClasificacion.procesarInformacion(calendarioClasificacion, tipoConexion);
        }

        public int agregarCalendarioCompras(CalendarioCompras calendarioCompras)
        {
            return repositorioCalendarioClasificacion.guardarCalendarioCompras(calendarioCompras, tipoConexion);
        }

        public List<CalendarioCompras> listaCalendarioCompras(CalendarioCompras calendarioCompras)
        {
            return repositorioCalendarioClasificacion.listaCalendarioCompras(calendarioCompras, tipoConexion);
        }

        public DataTable proveedorCompras(CalendarioCompras calendarioCompras)
        {
            return repositorioCalendarioClasificacion.proveedorCompras(calendarioCompras, tipoConexion);
        }

        public CalendarioCompras obtenerCalendarioCompras(CalendarioCompras calendarioCompras)
        {
            return repositorioCalendarioClasificacion.obtenerCalendarioCompras(calendarioCompras, tipoConexion);
        }

        public int eliminarCalendarioCompras(CalendarioCompras calendarioCompras)
        {
            return repositorioCalendarioClasificacion.eliminarCalendarioCompras(calendarioCompras, tipoConexion);
        }
    }
}
