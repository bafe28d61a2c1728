/*
 * Saves extra-day records (DiaExtra) through a repository and syncs them between SQL Server and
 * MySQL. When an existing record is updated to Procesado, guardar also posts a negative daily
 * withdrawal entry for the record's amount, followed by an audit line. migrarDescargarDiaExtra
 * copies records in the direction set by the mode, adding or updating each one by idDiaExtra.
 */
using Common.Cache;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models
{
    public class DiaExtraModelo : ModoConexion
    {
        private IRepositorioDiaExtra repositorioDiaExtra;

        public DiaExtraModelo()
        {
            repositorioDiaExtra = new RepositorioDiaExtra();
        }

        /// <summary>
        /// idDiaExtra 0 inserts and any other value updates. Only a result above zero counts as
        /// success.
        /// </summary>
        public long guardar(DiaExtra diaExtra)
        {
            long resultado = 0;
            if (diaExtra.idDiaExtra == 0)
            {
                resultado = repositorioDiaExtra.entityAdd(diaExtra, tipoConexion);
            }
            else
            {
                resultado = repositorioDiaExtra.entityUpdate(diaExtra, tipoConexion);
                // The withdrawal entry is written only on the update path, so a new record saved
                // directly as Procesado posts none.
                if (resultado > 0 && diaExtra.estatus == EstatusDiaExtra.Procesado)
                {
                    guardarRetiroDiario(diaExtra);
                }
            }
            return resultado;
        }

        /// <summary>
        /// This entry always subtracts: monto 300 stores -300 in both montoAumentar and
        /// montoActual. The day key is the local date as yyMMdd parsed to an int, and a monto of
        /// zero or less saves nothing.
        /// </summary>
        private void guardarRetiroDiario(DiaExtra diaExtra)
        {
            RetiroDiario retiroDiario = new RetiroDiario();
            retiroDiario.identificador = int.Parse(DateTime.Now.ToString("yyMMdd"));
            retiroDiario.sucursal = UsuarioLoginCache.sucursalActual;
            if (diaExtra.monto > 0)
            {
                retiroDiario.montoAumentar = diaExtra.monto * -1;
                retiroDiario.montoActual = diaExtra.monto * -1;
                retiroDiario.usuarioCreacion = UsuarioLoginCache.username.ToUpper();
                retiroDiario.fechaCreacion = DateTime.Now;
                retiroDiario.usuarioModificacion = UsuarioLoginCache.username.ToUpper();
                retiroDiario.fechaModificacion = DateTime.Now;
                retiroDiario.usuarioReportar = diaExtra.usuarioCorte;
                retiroDiario.descripcion = "Dia extra " + diaExtra.empleadoStr;
                // A null result counts as a failed save and skips the audit line.
                retiroDiario = new RetiroModelo().guardarRetiroDiario(retiroDiario);
                if (retiroDiario != null)
                {
                    //Guardar auditoria
                    new AuditoriaModelo().guardar(null, "Descuento por pago de dia extra, Fecha Creación:" + diaExtra.fechaCreacion.ToShortDateString() +
                     ", Monto:" + (diaExtra.monto * -1).ToString("N2") +
                     ", usuarioReportar:" + diaExtra.usuarioCorte + ".", "");
                }
            }
        }

        public List<DiaExtra> listadoDiasExtra(DateTime fechaInicio, DateTime fechaFin, EstatusDiaExtra estatus, bool porEstatus, bool porFechaDiaExtra, bool porFechaNomina)
        {
            return repositorioDiaExtra.listadoDiasExtra(fechaInicio, fechaFin, estatus, porEstatus, porFechaDiaExtra, porFechaNomina, tipoConexion);
        }

        public bool validaDiaExtraExistente(long idEmpleado, DateTime fechaDiaExtra)
        {
            return repositorioDiaExtra.validaDiaExtraExistente(idEmpleado, fechaDiaExtra, tipoConexion);
        }

        public DiaExtra diaExtraPorId(long idDiaExtra)
        {
            return repositorioDiaExtra.diaExtraPorId(idDiaExtra, tipoConexion);
        }
        /// <summary>
        /// Returns true whenever it completes without throwing. In both directions the list is
        /// requested with the current time as both date bounds, status Capturado and all three
        /// filter switches false. The nomina argument is not passed on.
        /// </summary>
        public bool migrarDescargarDiaExtra(ModoMovimiento modoMovimiento, Nomina nomina)
        {
            bool resultado = false;
            if (modoMovimiento == ModoMovimiento.Migracion)
            {
                // listadoDiasExtra and diaExtraPorId use the instance's tipoConexion. It is set to
                // SQL Server to read the source, switched to MySQL for the existence check and
                // writes, then reset to SQL Server.
                tipoConexion = TipoConexion.SQLServer;
                List<DiaExtra> lista = listadoDiasExtra(DateTime.Now, DateTime.Now, EstatusDiaExtra.Capturado, false, false, false);
                if (lista != null && lista.Count() > 0)
                {
                    tipoConexion = TipoConexion.MySQL;
                    foreach (DiaExtra diaExtra in lista)
                    {
                        DiaExtra diaExtraLocal = diaExtraPorId(diaExtra.idDiaExtra);
                        if (diaExtraLocal == null)
                        {
                            repositorioDiaExtra.entityAdd(diaExtra, tipoConexion);
                        }
                        else
                        {
                            repositorioDiaExtra.entityUpdate(diaExtra, tipoConexion);
                        }
                    }
                    tipoConexion = TipoConexion.SQLServer;
                }
            }
            else
            {
                // Download mode passes every database explicitly: it reads from MySQL, then checks
                // and writes on SQL Server.
                List<DiaExtra> lista = repositorioDiaExtra.listadoDiasExtra(DateTime.Now, DateTime.Now, EstatusDiaExtra.Capturado, false, false, false, TipoConexion.MySQL);
                if (lista != null && lista.Count() > 0)
                {
                    foreach (DiaExtra diaExtra in lista)
                    {
                        DiaExtra diaExtraLocal = repositorioDiaExtra.diaExtraPorId(diaExtra.idDiaExtra, TipoConexion.SQLServer);
                        if (diaExtraLocal == null)
                        {
                            repositorioDiaExtra.entityAdd(diaExtra, TipoConexion.SQLServer);
                        }
                        else
                        {
                            repositorioDiaExtra.entityUpdate(diaExtra, TipoConexion.SQLServer);
                        }
                    }
                }
            }
            resultado = true;
            return resultado;
        }
    }
}
