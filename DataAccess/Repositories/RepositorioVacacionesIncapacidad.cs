/*
 * Vacation and sick-leave repository: add, update and fetch by id go straight to the
 * RepositorioBase helpers. listadoVacaciones builds one query whose optional filters are each
 * switched off by a zero, false or null parameter.
 */
using System;
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioVacacionesIncapacidad : RepositorioBase, IRepositorioVacacionesIncapacidad
    {
        public long entityAdd(VacacionesIncapacidad vacacionesIncapacidad, TipoConexion tipoConexion)
        {
            return agregar(vacacionesIncapacidad, tipoConexion);
        }

        public long entityUpdate(VacacionesIncapacidad vacacionesIncapacidad, TipoConexion tipoConexion)
        {
            return actualizar(vacacionesIncapacidad, tipoConexion);
        }

        /// <summary>
        /// Vacaciones e incapacidades del empleado (0: todos) y de la sucursal (0: todas); con nómina, las que tocan su periodo;
        /// como validación, las que cubren la fecha de inicio.
        /// </summary>
        public List<VacacionesIncapacidad> listadoVacaciones(long idVacacionesIncapacidad, long idSucursal, DateTime fechaInicio, bool esValidacion, Nomina nomina, TipoConexion tipoConexion)
        {
            // Each filter has the form "(switch = 0 OR condition)", so an id of 0, branch 0, false
            // esValidacion or a null nomina drops that condition. Dates compare by day only.
            // Payroll matching uses overlap: a leave from day 3 to day 10 matches a payroll from
            // day 8 to day 14 because 3 ≤ 14 and 10 ≥ 8.
            return leer<VacacionesIncapacidad>("SELECT * FROM VacacionesIncapacidad WHERE (@idEmpleado = 0 OR idEmpleado = @idEmpleado)"
                + " AND (@idSucursal = 0 OR idSucursal = @idSucursal)"
                + " AND (@esValidacion = 0 OR DATE(@fechaInicio) BETWEEN DATE(fechaInicio) AND DATE(fechaReincorporacion))"
                + " AND (@conNomina = 0 OR (DATE(fechaInicio) <= DATE(@nominaFin) AND DATE(fechaReincorporacion) >= DATE(@nominaInicio)))"
                + " ORDER BY fechaInicio",
                new
                {
                    idEmpleado = idVacacionesIncapacidad, idSucursal, fechaInicio, esValidacion, conNomina = nomina != null,
                    nominaInicio = nomina?.fechaInicio, nominaFin = nomina?.fechaFin
                }, tipoConexion);
        }

        public VacacionesIncapacidad vacacionesIncapacidadPorId(long idVacacionesIncapacidad, TipoConexion tipoConexion)
        {
            return leerPrimero<VacacionesIncapacidad>("SELECT * FROM VacacionesIncapacidad WHERE idVacacionesIncapacidad = @idVacacionesIncapacidad",
                new { idVacacionesIncapacidad }, tipoConexion);
        }
    }
}
