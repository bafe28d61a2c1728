/*
 * Saves employee consumption records (Consumo) through a repository, choosing SQL Server or MySQL
 * per call through the inherited tipoConexion. guardar adds or updates a record, and once it is
 * Termino or Descargado it triggers one follow-up: warehouse movements for concepts 008 and 014,
 * or a signed daily withdrawal entry plus an audit line for concept 007. migrarDescargarConsumos
 * copies records and their product lines from one database to the other and clears their movements
 * on the target. consumoIncapacidad builds a one-instalment consumption from a disability record,
 * which generarConsumoIncapacidad then sends through guardar.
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
    public class ConsumoModelo : ModoConexion
    {
        /// <summary>
        /// Set once in the constructor. Most calls pass the database to use as an argument, so this
        /// one repository instance serves both SQL Server and MySQL.
        /// </summary>
        private IRepositorioConsumo repositorioConsumo;

        public ConsumoModelo()
        {
            repositorioConsumo = new RepositorioConsumo();
        }

        /// <summary>
        /// Returns the repository's result, and only a value above zero counts as success.
        /// idConsumo 0 means a new record, and any other value means an update. The follow-up
        /// actions run only after a successful write.
        /// </summary>
        public long guardar(Consumo consumo)
        {
            long resultado = 0;
            if (consumo.idConsumo == 0)
            {
                resultado = repositorioConsumo.entityAdd(consumo, tipoConexion);
            }
            else
            {
                resultado = repositorioConsumo.entityUpdate(consumo, tipoConexion);
            }
            // Concepts 008 and 014 post warehouse movements only when the status is Termino or
            // Descargado; any other status saves the record alone. codigoConcepto must not be
            // null, because Equals is called on it.
            if (resultado > 0 && (consumo.codigoConcepto.Equals("008") || consumo.codigoConcepto.Equals("014")) &&
                (consumo.estatus == EstatusPrestamo.Termino || consumo.estatus == EstatusPrestamo.Descargado))
            {
                new AjustesAlmacenModelo().guardarMovimientosConsumo(consumo);
            }
            // Concept 007 records a daily withdrawal entry instead. The concept checks cannot both
            // match, so at most one follow-up runs per save.
            if (resultado > 0 && consumo.codigoConcepto.Equals("007") &&
                (consumo.estatus == EstatusPrestamo.Termino || consumo.estatus == EstatusPrestamo.Descargado))
            {
                guardarRetiroDiario(consumo);
            }
            return resultado;
        }

        /// <summary>
        /// Builds a daily withdrawal entry for the branch and user held in UsuarioLoginCache. The
        /// sign depends on the status: Descargado gives +1 and Termino gives -1. For example, monto
        /// 250 with Termino stores -250 in both montoAumentar and montoActual.
        /// </summary>
        private void guardarRetiroDiario(Consumo consumo)
        {
            RetiroDiario retiroDiario = new RetiroDiario();
            // The day key is the local date written as a two-digit year, month and day and parsed
            // as an int, so every entry saved on the same day shares it.
            retiroDiario.identificador = int.Parse(DateTime.Now.ToString("yyMMdd"));
            retiroDiario.sucursal = UsuarioLoginCache.sucursalActual;
            int tipo = consumo.estatus == EstatusPrestamo.Descargado ? 1 : -1;
            // A monto of zero or less saves no entry and writes no audit line.
            if (consumo.monto > 0)
            {
                retiroDiario.montoAumentar = consumo.monto * tipo;
                retiroDiario.montoActual = consumo.monto * tipo;
                retiroDiario.usuarioCreacion = UsuarioLoginCache.username.ToUpper();
                retiroDiario.fechaCreacion = DateTime.Now;
                retiroDiario.usuarioModificacion = UsuarioLoginCache.username.ToUpper();
                retiroDiario.fechaModificacion = DateTime.Now;
                retiroDiario.usuarioReportar = consumo.usuarioCorte;
                retiroDiario.descripcion = string.Format("PRESTAMO MIERCOLES EMPLEADO {0} - {1}", consumo.empleado.codigo, consumo.estatus);
                // The returned object replaces the local one. A null result is taken as a failed
                // save and skips the audit line.
                retiroDiario = new RetiroModelo().guardarRetiroDiario(retiroDiario);
                if (retiroDiario != null)
                {
                    //Guardar auditoria
                    new AuditoriaModelo().guardar(null, "Descuento por pago de dia extra, Fecha Creación:" + consumo.fechaCreacion.ToShortDateString() +
                     ", Monto:" + (consumo.monto * tipo).ToString("N2") +
                     ", usuarioReportar:" + consumo.usuarioCorte + ".", "");
                }
            }
        }        

        public List<Consumo> listadoConsumos(long idEmpleado, long idSucursal, Nomina nomina, bool mostrarTerminados = false, List<UsuarioConcepto> conceptos = null)
        {
            // Passes the filters through unchanged. migrarDescargarConsumos calls this with a null
            // nomina and no concept list.
            return repositorioConsumo.listadoConsumos(idEmpleado, idSucursal, nomina, mostrarTerminados, conceptos, tipoConexion);
        }

        public Consumo consumoPorId(long idConsumo)
        {
            return repositorioConsumo.consumoPorId(idConsumo, tipoConexion);
        }

        public bool procesarMovimiento(MovimientoConsumo movimientoConsumo)
        {
            return repositorioConsumo.procesarMovimiento(movimientoConsumo, tipoConexion);
        }

        /// <summary>
        /// Copies consumption records between the two databases and returns true whenever it
        /// finishes without throwing, even if nothing was copied. Migracion reads from SQL Server
        /// and writes to MySQL; any other mode reads from MySQL and writes to SQL Server. Records
        /// that already exist on the target, matched by idConsumo, are updated, and the rest are
        /// added.
        /// </summary>
        public bool migrarDescargarConsumos(long idEmpleado, long idSucursal, ModoMovimiento modoMovimiento)
        {
            bool resultado = false;
            if (modoMovimiento == ModoMovimiento.Migracion)
            {
                // listadoConsumos and consumoPorId use the instance's tipoConexion. It is
                // therefore switched before each phase: SQL Server to read the source list, then
                // MySQL for the existence check and the writes.
                tipoConexion = TipoConexion.SQLServer;
                List<Consumo> lista = listadoConsumos(idEmpleado, idSucursal, null, false);
                if (lista != null && lista.Count() > 0)
                {
                    tipoConexion = TipoConexion.MySQL;
                    foreach (Consumo consumo in lista)
                    {
                        // This runs against MySQL because of the switch above, so it checks the
                        // target copy rather than the source.
                        Consumo consumoLocal = consumoPorId(consumo.idConsumo);
                        if (consumoLocal == null)
                        {
                            repositorioConsumo.entityAdd(consumo, tipoConexion);
                        }
                        else
                        {
                            repositorioConsumo.entityUpdate(consumo, tipoConexion);
                        }
                        //Actualizo el magnamovimientos
                        repositorioConsumo.eliminarMovimientos(consumo.idConsumo, tipoConexion);
                        //Actualizo los productos solo si el prestamo es material
                        if (consumo.codigoConcepto.Equals("008") || consumo.codigoConcepto.Equals("014"))
                        {
                            // Product lines are read explicitly from SQL Server and written to
                            // MySQL. They are attached to the source record only when at least one
                            // exists.
                            List<ProductoConsumo> productosConsumo = repositorioConsumo.productosConsumo(consumo.idConsumo, consumo.codigoConcepto, TipoConexion.SQLServer);
                            if (productosConsumo != null && productosConsumo.Count() > 0)
                            {
                                consumo.productos = productosConsumo;
                                repositorioConsumo.guardarProductosConsumo(consumo, TipoConexion.MySQL);
                            }
                        }
                    }
                    // Resets tipoConexion to SQL Server, the value it was also given on entry.
                    // After a migration that returns normally, the instance therefore points at
                    // SQL Server.
                    tipoConexion = TipoConexion.SQLServer;
                }
            }
            else
            {
                // Download mode passes 0 for the branch, so idSucursal is not used. Every database
                // choice in this branch is explicit, and tipoConexion is left untouched.
                List<Consumo> lista = repositorioConsumo.listadoConsumos(idEmpleado, 0, null, false, null, TipoConexion.MySQL);
                if (lista != null && lista.Count() > 0)
                {
                    foreach (Consumo consumo in lista)
                    {
                        Consumo consumoLocal = repositorioConsumo.consumoPorId(consumo.idConsumo, TipoConexion.SQLServer);
                        if (consumoLocal == null)
                        {
                            repositorioConsumo.entityAdd(consumo, TipoConexion.SQLServer);
                        }
                        else
                        {
                            repositorioConsumo.entityUpdate(consumo, TipoConexion.SQLServer);
                        }
                        //Eliminar los movimientos para descargar nuevamente despues
                        repositorioConsumo.eliminarMovimientos(consumo.idConsumo, TipoConexion.SQLServer);
                        //Actualizo los productos solo si el prestamo es material
                        if (consumo.codigoConcepto.Equals("008") || consumo.codigoConcepto.Equals("014"))
                        {
                            // Mirrors the migration branch in reverse: product lines are read from
                            // MySQL and saved to SQL Server.
                            List<ProductoConsumo> productosConsumo = repositorioConsumo.productosConsumo(consumo.idConsumo, consumo.codigoConcepto, TipoConexion.MySQL);
                            if (productosConsumo != null && productosConsumo.Count() > 0)
                            {
                                consumo.productos = productosConsumo;
                                repositorioConsumo.guardarProductosConsumo(consumo, TipoConexion.SQLServer);
                            }
                        }
                    }
                }
            }
            resultado = true;
            return resultado;
        }

        public MovimientoConsumo obtenerMovimientosPorIds(long idConsumo, long idMovimientoConsumo)
        {
            return repositorioConsumo.obtenerMovimientosPorIds(idConsumo, idMovimientoConsumo, tipoConexion);
        }

        public long guardarMovimiento(MovimientoConsumo movimientoConsumo)
        {
            return repositorioConsumo.guardarMovimiento(movimientoConsumo, tipoConexion);
        }

        public bool guardarMovimientos(Consumo consumo)
        {
            return repositorioConsumo.guardarMovimientos(consumo, tipoConexion);
        }

        /// <summary>
        /// Genera un consumo como movimiento inverso a la incapacidad que dio de alta
        /// </summary>
        /// <param name="vacacionesIncapacidad"></param>
        /// <param name="diasIncapacidad"></param>
        /// <returns>retorna 0 si Algo a ocurrido en la operación o el Id del consumo generado</returns>
        public long generarConsumoIncapacidad(VacacionesIncapacidad vacacionesIncapacidad, int diasIncapacidad)
        {
            // The record is built with estatus Termino and the caller's concept. When
            // VacacionesIncapacidadModelo calls this, that concept is 019, so neither follow-up
            // branch in guardar fires.
            Consumo consumo = consumoIncapacidad(vacacionesIncapacidad, diasIncapacidad);
            if (consumo != null)
            {
                return guardar(consumo);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Builds an unsaved Consumo for the salary to be recovered for diasIncapacidad days,
        /// repaid in a single instalment.
        /// </summary>
        private Consumo consumoIncapacidad(VacacionesIncapacidad vacacionesIncapacidad, int diasIncapacidad)
        {
            Consumo consumo = new Consumo();
            consumo.estatus = EstatusPrestamo.Termino;
            consumo.sucursal = vacacionesIncapacidad.sucursal;
            consumo.empleado = vacacionesIncapacidad.empleado;
            consumo.codigoConcepto = vacacionesIncapacidad.codigoConcepto;
            // The daily rate is the employee's sueldo divided by 7, multiplied by the days and
            // rounded to two decimals. For example, sueldo 1400 over 3 days gives 200 * 3 = 600.
            double sueldoDia = vacacionesIncapacidad.empleado.sueldo / 7;
            double sueldoDiarioDevolver = Math.Round(sueldoDia * diasIncapacidad, 2);
            // The instalment window starts at the period date that Utils.periodoNominaCalcular
            // returns for the reincorporation date, shifted by its atras days, and ends six days
            // later.
            ProcesoDiasPeriodoNomina periodoIncapacidad = Common.Utils.Utils.periodoNominaCalcular(vacacionesIncapacidad.fechaReincorporacion);
            DateTime fechaInicio = periodoIncapacidad.fecha.AddDays(periodoIncapacidad.atras);
            List<MovimientoConsumo> movimientos = new List<MovimientoConsumo>();
            int diasTrans = 6;
            int pInicial = 1;
            int pFinal = 1;
            double montoPagar = sueldoDiarioDevolver;
            DateTime fechaFin = fechaInicio.AddDays(diasTrans);

            // pInicial and pFinal are both 1, so exactly one movement is added. Its montoInicial
            // and montoCobrar equal the full amount, montoFinal is the absolute value of their
            // difference (0), and its description reads Pago 1 de 1.
            for (int i = pInicial; i <= pFinal; i++)
            {
                movimientos.Add(new MovimientoConsumo
                {
                    montoInicial = montoPagar,
                    montoCobrar = sueldoDiarioDevolver,
                    montoFinal = Math.Abs(montoPagar - sueldoDiarioDevolver),
                    periodoInicial = (PeriodoSemanas)i,
                    periodoFinal = PeriodoSemanas.s1,
                    fechaInicial = fechaInicio,
                    fechaFinal = fechaFin,
                    descripcion = string.Format("Pago {0} de {1}", i, 1),
                    estatus = EstatusMovimientoPrestamoAhorro.Capturado,
                    usuarioCreacion = UsuarioLoginCache.username,
                    fechaCreacion = DateTime.Now,
                    usuarioModificacion = UsuarioLoginCache.username,
                    fechaModificacion = DateTime.Now
                });
            }

            consumo.movimientos = movimientos;
            consumo.usuarioCreacion = vacacionesIncapacidad.usuarioModificacion;
            consumo.usuarioModificacion = vacacionesIncapacidad.usuarioModificacion;
            consumo.autoriza = vacacionesIncapacidad.usuarioModificacion;
            consumo.comentarios = "Reincorporación de incapacidades";
            consumo.fechaConsumo = vacacionesIncapacidad.fechaReincorporacion;
            consumo.fechaInicio = fechaInicio;
            consumo.fechaFin = fechaFin;
            consumo.monto = sueldoDiarioDevolver;
            consumo.montoDescuento = sueldoDiarioDevolver;
            consumo.tipoDescuento = TipoDescuentoPrestamo.Quincenal;
            consumo.periodoSemanas = PeriodoSemanas.s1; //Una parcialidad
            consumo.fechaCreacion = DateTime.Now;
            consumo.fechaModificacion = DateTime.Now;
            return consumo;
        }

        public Consumo consumoPorConsecutivo(int consecutivo)
        {
            return repositorioConsumo.consumoPorConsecutivo(consecutivo, tipoConexion);
        }

        /// <summary>
        /// Termina todos los consumos seleccionados que se envian en la lista
        /// </summary>
        /// <param name="idsConsumoTerminar"></param>
        /// <returns></returns>
        public bool terminarConsumos(List<long> idsConsumoTerminar, string usuarioTerminado)
        {
            // Unlike the other repository calls here, this one receives no tipoConexion. The
            // usuarioTerminado value is forwarded with the list of ids.
            return repositorioConsumo.terminarConsumos(idsConsumoTerminar, usuarioTerminado);
        }


        /// <summary>
        /// Replaces a consumption's captured movements. It first deletes the movements with status
        /// Capturado for idConsumo, then adds each movement whose id is 0 and updates the rest. If
        /// the delete returns false, no movement is written, yet the method still returns true; the
        /// results of the individual saves are not checked.
        /// </summary>
        public bool guardarMovimientosConsumo(long idConsumo, List<MovimientoConsumo> movimientosConsumo)
        {
            if (repositorioConsumo.eliminarMovimientosporEstatus(idConsumo, EstatusMovimientoPrestamoAhorro.Capturado, tipoConexion))
            {
                foreach (MovimientoConsumo mov in movimientosConsumo)
                {
                    if (mov.idMovimientoConsumo == 0)
                    {
                        guardarMovimiento(mov);
                    }
                    else
                    {
                        actualizarMovimiento(mov);
                    }
                }
            }
            return true;
        }

        public long actualizarMovimiento(MovimientoConsumo movimientoConsumo)
        {
            return repositorioConsumo.actualizarMovimiento(movimientoConsumo, tipoConexion);
        }

    }
}
