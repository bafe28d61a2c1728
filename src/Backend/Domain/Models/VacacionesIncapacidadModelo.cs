/*
 * Saves vacation and disability records and syncs them between SQL Server and MySQL. When a save
 * leaves a record Autorizada with concept 015 or 016, the employee is set back to Alta. For
 * concept 016, if the reincorporation-charge parameter is active and the period spans at least one
 * day, a recovery consumption is also generated through ConsumoModelo. Migration and download copy
 * records in the direction set by the mode, adding or updating each one by its id.
 */
using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.Utils;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models
{
    public class VacacionesIncapacidadModelo : ModoConexion
    {
        private IRepositorioVacacionesIncapacidad repositorioVacacionesIncapacidad;
        /// <summary>
        /// Each instance creates its own helper models. guardar uses them for the employee status
        /// change and for the generated consumption.
        /// </summary>
        private EmpleadoModelo empleadoModelo = new EmpleadoModelo();
        private ConsumoModelo consumoModelo = new ConsumoModelo();

        public VacacionesIncapacidadModelo()
        {
            repositorioVacacionesIncapacidad = new RepositorioVacacionesIncapacidad();
        }

        /// <summary>
        /// An id of 0 inserts and any other value updates. The side effects below need both a
        /// result above zero and status Autorizada.
        /// </summary>
        public long guardar(VacacionesIncapacidad vacacionesIncapacidad)
        {
            long resultado = 0;
            if (vacacionesIncapacidad.idVacacionesIncapacidad == 0)
            {
                resultado = repositorioVacacionesIncapacidad.entityAdd(vacacionesIncapacidad, tipoConexion);
            }
            else
            {
                resultado = repositorioVacacionesIncapacidad.entityUpdate(vacacionesIncapacidad, tipoConexion);
            }
            if (resultado > 0 && vacacionesIncapacidad.estatus == EstatusVacacionesIncapacidades.Autorizada)
            {
                //La incapacidad es de un empleado indirecto
                if (vacacionesIncapacidad.codigoConcepto.Equals("015") || //I.P.3 SEMANAS,  I P ENF. GENERAL Y MATERNIDAD
                    vacacionesIncapacidad.codigoConcepto.Equals("016")    //INCAPACIDAD X RIESGO DE TRABAJO
                    )
                {
                    // The employee is set to Alta, labelled Nóminas, for both concepts, and this
                    // happens before the 016 check.
                    empleadoModelo.cambiarEstatusEmpleado(vacacionesIncapacidad.empleado.idEmpleado, vacacionesIncapacidad.empleado.CODIGO_MODELO, EstatusEmpleado.Alta, "Nóminas");

                    //Verificar si el concepto de la incapacidad es por riesgo de trabajo y el parametro de reincorporacion este activo
                    if (vacacionesIncapacidad.codigoConcepto.Equals("016") && UsuarioLoginCache.parametrosActivos.Contains(Parametros.CARGO_REINCORPORACION_INCAPACIDAD))
                    {
                        // A count of zero or less skips the charge. Concept 015, or 016 with the
                        // parameter inactive, only changes the employee status.
                        int diasIncapacidad = Utils.numeroDiasEntreFechas(vacacionesIncapacidad.fechaInicio, vacacionesIncapacidad.fechaReincorporacion);
                        // The record was already written with concept 016. The new concept is set
                        // only on the in-memory object, which is passed to ConsumoModelo and still
                        // holds 019 for the caller after guardar returns. The consumption's result
                        // is not checked.
                        if (diasIncapacidad > 0)
                        {
                            //Cambio el concepto para pago de devolución de incapacidades
                            vacacionesIncapacidad.codigoConcepto = "019"; // Reincorporación de incapacidades
                            //Genero el consumo correspondiente a la devolución del dinero por la incapacidad - al que le dieron RT
                            consumoModelo.generarConsumoIncapacidad(vacacionesIncapacidad, diasIncapacidad);
                        }
                    }
                }
            }
            return resultado;
        }

        public List<VacacionesIncapacidad> listadoVacacionesIncapacidad(long idVacacionesIncapacidad, long idSucursal, DateTime fechaInicio, bool esValidacion, Nomina nomina)
        {
            return repositorioVacacionesIncapacidad.listadoVacaciones(idVacacionesIncapacidad, idSucursal, fechaInicio, esValidacion, nomina, tipoConexion);
        }

        public VacacionesIncapacidad vacacionesIncapacidadPorId(long idVacacionesIncapacidad)
        {
            return repositorioVacacionesIncapacidad.vacacionesIncapacidadPorId(idVacacionesIncapacidad, tipoConexion);
        }

        /// <summary>
        /// Returns true whenever it finishes without throwing. Migracion reads from SQL Server,
        /// filtered by the given employee, branch and payroll, and writes to MySQL. The other mode
        /// reads from MySQL with 0 for both ids and writes to SQL Server.
        /// </summary>
        public bool migrarDescargarVacacionesIncapacidades(long idEmpleado, long idSucursal, ModoMovimiento modoMovimiento, Nomina nomina)
        {
            bool resultado = false;
            if (modoMovimiento == ModoMovimiento.Migracion)
            {
                // The list and lookup methods use the instance's tipoConexion. It is set to SQL
                // Server for the source, switched to MySQL for the target check and writes, then
                // reset to SQL Server.
                tipoConexion = TipoConexion.SQLServer;
                List<VacacionesIncapacidad> lista = listadoVacacionesIncapacidad(idEmpleado, idSucursal, DateTime.Now, false, nomina);
                if (lista != null && lista.Count() > 0)
                {
                    tipoConexion = TipoConexion.MySQL;
                    foreach (VacacionesIncapacidad vacacionesIncapacidad in lista)
                    {
                        VacacionesIncapacidad vacacionesIncapacidadLocal = vacacionesIncapacidadPorId(vacacionesIncapacidad.idVacacionesIncapacidad);
                        if (vacacionesIncapacidadLocal == null)
                        {
                            repositorioVacacionesIncapacidad.entityAdd(vacacionesIncapacidad, tipoConexion);
                        }
                        else
                        {
                            repositorioVacacionesIncapacidad.entityUpdate(vacacionesIncapacidad, tipoConexion);
                        }
                    }
                    tipoConexion = TipoConexion.SQLServer;
                }
            }
            else
            {
                // Both database choices are explicit here, and idEmpleado and idSucursal are not
                // used.
                List<VacacionesIncapacidad> lista = repositorioVacacionesIncapacidad.listadoVacaciones(0, 0, DateTime.Now, false, nomina, TipoConexion.MySQL);
                if (lista != null && lista.Count() > 0)
                {
                    foreach (VacacionesIncapacidad vacacionesIncapacidad in lista)
                    {
                        VacacionesIncapacidad vacacionesIncapacidadLocal = repositorioVacacionesIncapacidad.vacacionesIncapacidadPorId(vacacionesIncapacidad.idVacacionesIncapacidad, TipoConexion.SQLServer);
                        if (vacacionesIncapacidadLocal == null)
                        {
                            repositorioVacacionesIncapacidad.entityAdd(vacacionesIncapacidad, TipoConexion.SQLServer);
                        }
                        else
                        {
                            repositorioVacacionesIncapacidad.entityUpdate(vacacionesIncapacidad, TipoConexion.SQLServer);
                        }
                    }
                }
            }
            resultado = true;
            return resultado;
        }
    }
}
