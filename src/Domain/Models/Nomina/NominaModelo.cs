/*
 * Runs a Nomina period (fechaInicio to fechaFin, for one sucursal) through the repository and
 * turns loans, consumptions, vacations or incapacities, extra days and savings (ahorros) into
 * MovimientoNomina rows. procesarNomina loads the employees, has the repository process the
 * Nomina, then calls each per-source processor in a fixed order, threading one running movement id
 * through them by ref. guardar stores the Nomina and, once it is CERRADA, settles loans,
 * consumptions and savings against the movements created while it was still provisional.
 * migrarDescargarMovimientosNomina copies Nominas, their movements and the related records between
 * the LOCAL and ONLINE connections. Most other public members pass through to IRepositorioNomina,
 * mostly with the inherited tipoConexion.
 */
using Common.Cache;
using Common.Catalogs;
using Common.Entities;
using Common.Utils;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Domain.Models
{
    /// <summary>
    /// Inherits tipoConexion from ModoConexion and passes it to most repository calls; the
    /// migration method names LOCAL or ONLINE explicitly instead.
    /// </summary>
    public class NominaModelo : ModoConexion
    {
        /// <summary>
        /// Built in the constructor; every read and write in this class goes through this one
        /// repository instance.
        /// </summary>
        private IRepositorioNomina repositorioNomina;
        /// <summary>
        /// Each NominaModelo makes its own instances of these helper models, so the processors
        /// below use them without any setup step.
        /// </summary>
        private EmpleadoModelo empleadoModelo = new EmpleadoModelo();
        private PrestamoModelo prestamoModelo = new PrestamoModelo();
        private ConsumoModelo consumoModelo = new ConsumoModelo();
        private DiaExtraModelo diaExtraModelo = new DiaExtraModelo();
        private VacacionesIncapacidadModelo vacacionesIncapacidadModelo = new VacacionesIncapacidadModelo();

        public NominaModelo()
        {
            repositorioNomina = new RepositorioNomina();
        }

        /// <summary>
        /// Pass-through; unlike most members it passes no connection mode, so the repository
        /// decides where the concepts come from.
        /// </summary>
        public List<ConceptoNomina> listaConceptosNomina(bool esCombo, bool quitarPercepciones, List<UsuarioConcepto> conceptos)
        {
            return repositorioNomina.listaConceptosNomina(esCombo, quitarPercepciones, conceptos);
        }

        public List<UsuarioConcepto> conceptosUsuario(string usuario)
        {
            return repositorioNomina.conceptosUsuario(usuario);
        }

        /// <summary>
        /// Looks up the Nomina whose period matches fechaPeriodo for the given sucursal on the
        /// current connection.
        /// </summary>
        public Nomina nominaPorFecha(DateTime fechaPeriodo, long idSucursal)
        {
            return repositorioNomina.nominaPorFecha(fechaPeriodo, idSucursal, tipoConexion);
        }

        /// <summary>
        /// Inserts the movement and, when the repository returns a positive id for concept "020",
        /// also writes a DetalleAhorro that takes the movement's monto off the employee's savings
        /// balance; the returned value is the repository's result unchanged.
        /// </summary>
        public long altaMovimientoNomina(MovimientoNomina movimientoNomina)
        {
            long result = repositorioNomina.altaMovimientoNomina(movimientoNomina, tipoConexion);
            // A failed insert (result 0 or less) skips the savings update, so no balance is
            // changed without a stored movement.
            if (result > 0 && movimientoNomina.codigoConcepto.Equals("020"))
            {
                // Only the first savings record found for the employee in this sucursal is
                // adjusted, even if the list holds several.
                List<Ahorro> ahorros = buscarAhorros(movimientoNomina.empleado.idEmpleado, movimientoNomina.nomina.sucursal.idSucursal);
                if (ahorros != null && ahorros.Count() > 0)
                {
                    // The record is loaded again by id, and its detalles list is what the
                    // withdrawal builds on.
                    Ahorro ahorro = obtenerAhorro(ahorros.First().idAhorro);
                    if (ahorro != null && ahorro.detalles != null && ahorro.detalles.Count() > 0)
                    {
                        // The newest detail is the one with the highest idDetalleAhorro; with
                        // details 3, 7 and 5, detail 7 supplies the starting balance.
                        DetalleAhorro detalle = ahorro.detalles.OrderByDescending(x => x.idDetalleAhorro).First();
                        if (detalle != null)
                        {
                            procesarAhorroRetiro(detalle, movimientoNomina);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// verPercepciones is handed on as given; the migration code calls this path with
        /// idEmpleado 0 and true to fetch a Nomina's movements.
        /// </summary>
        public List<MovimientoNomina> movimientosNominaEmpleado(long idEmpleado, long idNomina, bool verPercepciones)
        {
            return repositorioNomina.movimientosNominaEmpleado(idEmpleado, idNomina, verPercepciones, tipoConexion);
        }

        public List<Nomina> listaNomina(long idSucursal, bool esDescargar, int identificador, int anio)
        {
            return repositorioNomina.listaNomina(idSucursal, esDescargar, identificador, anio, tipoConexion);
        }

        /// <summary>
        /// idNomina 0 marks a new Nomina (insert); any other value updates the existing row; the
        /// returned value is the repository's id or update result.
        /// </summary>
        public long guardar(Nomina nomina)
        {
            long result = 0;
            if (nomina.idNomina == 0)
            {
                result = repositorioNomina.entityAdd(nomina, tipoConexion);
            }
            else
            {
                result = repositorioNomina.entityUpdate(nomina, tipoConexion);
            }
            // Settlement runs only for a CERRADA Nomina and covers loans, consumptions and savings
            // only; vacations and extra days are not touched here.
            if (nomina.estatus == EstatusNomina.CERRADA)
            {
                // The counter starts at 0, and the CERRADA branches of the three processors create
                // no new movements, so it only has to satisfy the ref parameters.
                long idMovimientoNomina = 0;
                procesarPrestamos(nomina, ref idMovimientoNomina);
                procesarConsumos(nomina, ref idMovimientoNomina);
                procesarAhorros(nomina, ref idMovimientoNomina);
            }
            return result;
        }

        public Nomina nominaPorId(long idNomina)
        {
            return repositorioNomina.nominaPorId(idNomina, tipoConexion);
        }

        /// <summary>
        /// idEmpleado 0 processes every employee in the sucursal catalog; a positive id limits the
        /// whole run, including every per-source processor, to that employee.
        /// </summary>
        public long procesarNomina(Nomina nomina, long idEmpleado = 0)
        {
            List<CatalogoEmpleado> empleados = empleadoModelo.catalogo(nomina.sucursal.idSucursal).ToList();
            if (idEmpleado > 0)
            {
                // An id not in the catalog leaves an empty employee list, but the repository is
                // still called with it.
                empleados = empleados.Where(x => x.idEmpleado == idEmpleado).ToList();
            }
            nomina.empleados = empleados;
            // The repository's positive result becomes the starting value of the running movement
            // id.
            long result = repositorioNomina.procesarNomina(nomina, tipoConexion);
            // A result of 0 or less stops the run, so no related movements are created for a
            // Nomina the repository did not process.
            if (result > 0)
            {
                // Each processor pre-increments the shared counter before each movement it builds;
                // if the repository returns 40 and two loan movements and one consumption movement
                // are made, they get 41, 42 and 43, and 43 is what this method returns.
                procesarPrestamos(nomina, ref result, idEmpleado);
                procesarConsumos(nomina, ref result, idEmpleado);
                procesarVacaciones(nomina, ref result, idEmpleado);
                procesarDiasExtra(nomina, ref result, idEmpleado);
                procesarAhorros(nomina, ref result, idEmpleado);
            }
            return result;
        }

        /// <summary>
        /// Savings are loaded for the whole sucursal and filtered here by employee; only ACTIVO,
        /// DESCONTANDO_RETIRO and OMITIR records take part.
        /// </summary>
        private void procesarAhorros(Nomina nomina, ref long idMovimientoNomina, long idEmpleado = 0)
        {
            List<Ahorro> ahorros = buscarAhorros(0, nomina.sucursal.idSucursal);
            if (ahorros != null && ahorros.Count() > 0)
            {
                foreach (Ahorro _ahorro in ahorros)
                {
                    if (idEmpleado > 0)
                    {
                        if (_ahorro.empleado.idEmpleado != idEmpleado)
                        {
                            continue;
                        }
                    }

                    if(_ahorro.estatus != EstatusAhorro.ACTIVO
                        && _ahorro.estatus != EstatusAhorro.DESCONTANDO_RETIRO
                        && _ahorro.estatus != EstatusAhorro.OMITIR)
                    {
                        continue;
                    }
                    // In a CERRADA Nomina no movement is created; the balance stored in the detail
                    // written during provisional processing of the same Nomina is copied onto the
                    // savings record.
                    if(nomina.estatus == EstatusNomina.CERRADA)
                    {
                        // The probe carries only idAhorro and the Nomina, which is what the
                        // repository lookup receives.
                        DetalleAhorro detalle = obtenerDetalleAhorro(new DetalleAhorro { idAhorro = _ahorro.idAhorro, nomina = nomina });
                        if(detalle != null)
                        {
                            // actualizarSoloEstatus is set before guardaAhorro, which goes to
                            // actualizarAhorro because idAhorro is nonzero.
                            _ahorro.actualizarSoloEstatus = true;
                            // If that detail has montoFinal 1,200, the savings record's
                            // montoAhorrado becomes 1,200.
                            _ahorro.montoAhorrado = detalle.montoFinal;
                            _ahorro.fechaModificacion = DateTime.Now;
                            _ahorro.usuarioModificacion = nomina.usuarioModificacion;
                            guardaAhorro(_ahorro);
                        }
                    } else
                    {
                        if (_ahorro.estatus == EstatusAhorro.ACTIVO
                            || _ahorro.estatus == EstatusAhorro.DESCONTANDO_RETIRO
                            || _ahorro.estatus == EstatusAhorro.OMITIR)
                        {
                            // The detail and the savings update are written only after the "025"
                            // movement has been stored with a positive id.
                            if (procesarMovimientosAhorros(nomina, _ahorro, ref idMovimientoNomina))
                            {
                                if (_ahorro.estatus == EstatusAhorro.ACTIVO
                                    || _ahorro.estatus == EstatusAhorro.DESCONTANDO_RETIRO
                                    || _ahorro.estatus == EstatusAhorro.OMITIR)
                                {
                                    // The detail's amounts use the same OMITIR window test,
                                    // against nomina.fechaFin, as the movement, so the movement's
                                    // monto and the detail's montoAhorro match.
                                    DetalleAhorro detalle = inicializarDetalleAhorro(_ahorro, nomina.fechaFin);
                                    detalle.nomina = nomina;
                                    detalle.usuarioCreacion = nomina.usuarioModificacion;
                                    detalle.fechaCreacion = DateTime.Now;
                                    // The detail and the movement share the text "Ahorro " plus
                                    // the week, which ties them together when read.
                                    detalle.comentarios = "Ahorro " + nomina.semana;
                                    guardarDetalleAhorro(detalle);
                                    _ahorro.actualizarSoloEstatus = true;
                                    // montoAhorrado itself is not changed here; the new balance
                                    // lives in the detail until this Nomina is saved as CERRADA.
                                    guardaAhorro(_ahorro);
                                }
                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Pre-increments the shared counter, so a counter at 42 gives the movement id 43; the
        /// counter stays advanced even if the insert fails.
        /// </summary>
        private bool procesarMovimientosAhorros(Nomina nomina, Ahorro ahorro, ref long idMovimientoNomina)
        {
            bool result = false;
            MovimientoNomina movimientoNomina =
                inicializarMovimientoAhorro(ahorro, nomina, ++idMovimientoNomina);
            if (movimientoNomina != null)
            {
                long idMovimiento = altaMovimientoNomina(movimientoNomina);
                // True only when altaMovimientoNomina returns a positive id; the caller relies on
                // this to decide whether to write the savings detail.
                result = idMovimiento > 0;
            }
            return result;
        }
        /// <summary>
        /// Extra days are requested by the Nomina's date range with status PENDIENTE, not by
        /// sucursal, and are filtered here by employee when one is given.
        /// </summary>
        private void procesarDiasExtra(Nomina nomina, ref long idMovimientoNomina, long idEmpleado = 0)
        {
            List<DiaExtra> diasExtras = diaExtraModelo.listadoDiasExtra(nomina.fechaInicio, nomina.fechaFin,
                 EstatusDiaExtra.PENDIENTE, false, false, true);
            if (diasExtras != null && diasExtras.Count() > 0)
            {
                foreach (DiaExtra _diaExtra in diasExtras)
                {
                    if (idEmpleado > 0)
                    {
                        if (_diaExtra.empleado.idEmpleado != idEmpleado)
                        {
                            continue;
                        }
                    }

                    if (procesarMovimientosDiaExtra(nomina, _diaExtra, ref idMovimientoNomina))
                    {
                        // After its movement is stored, a PENDIENTE extra day becomes PROCESADO
                        // and is saved, so a later listing requested with PENDIENTE no longer
                        // returns it.
                        if (_diaExtra.estatus == EstatusDiaExtra.PENDIENTE)
                        {
                            _diaExtra.estatus = EstatusDiaExtra.PROCESADO;
                            diaExtraModelo.guardar(_diaExtra);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the savings version: pre-increment, insert, and report success only for
        /// a positive id.
        /// </summary>
        private bool procesarMovimientosDiaExtra(Nomina nomina, DiaExtra diaExtra, ref long idMovimientoNomina)
        {
            bool result = false;
            MovimientoNomina movimientoNomina =
                inicializarMovimientoNomina(diaExtra, nomina, ++idMovimientoNomina);
            if (movimientoNomina != null)
            {
                long idMovimiento = altaMovimientoNomina(movimientoNomina);
                result = idMovimiento > 0;
            }
            return result;
        }

        /// <summary>
        /// Builds the concept "025" savings movement for one savings record; it is a new object
        /// each time, so the null check in the caller always passes.
        /// </summary>
        private MovimientoNomina inicializarMovimientoAhorro(Ahorro ahorro, Nomina nomina, long idMovimientoNomina)
        {
            MovimientoNomina movimientoNomina = new MovimientoNomina();
            movimientoNomina.idMovimientoNomina = idMovimientoNomina;
            movimientoNomina.nomina = nomina;
            movimientoNomina.empleado = ahorro.empleado;
            movimientoNomina.codigoConcepto = "025";
            movimientoNomina.descripcionConcepto = "Ahorro " + nomina.semana;
            movimientoNomina.fechaMovimiento = DateTime.Now;
            movimientoNomina.monto = ahorro.montoAhorro;
            // With montoAhorro 200 and status OMITIR, a fechaFin that Utils.isBetweenDateEqual
            // places within inicioOmision to finOmision gives a movement of 0, and the movement is
            // still inserted.
            if(ahorro.estatus == EstatusAhorro.OMITIR && Utils.isBetweenDateEqual(nomina.fechaFin, ahorro.inicioOmision, ahorro.finOmision))
            {
                movimientoNomina.monto = 0;
            }
            movimientoNomina.referencia = "Ahorro " + nomina.semana;
            movimientoNomina.periodoSemanas = PeriodoSemanas.SEMANAL;
            movimientoNomina.comentarios = "Ahorro " + nomina.semana;
            // int.Parse throws FormatException if CODIGO_MODELO is not numeric, which stops the
            // processing run at this point.
            movimientoNomina.codigoModelo = int.Parse(ahorro.CODIGO_MODELO);
            movimientoNomina.idModelo = ahorro.idAhorro;
            // The creator comes from the logged-in user cache, not from nomina.usuarioModificacion
            // as in the savings detail.
            movimientoNomina.usuarioCreacion = UsuarioLoginCache.username;
            movimientoNomina.fechaCreacion = DateTime.Now;
            movimientoNomina.fechaModificacion = DateTime.Now;
            movimientoNomina.usuarioModificacion = UsuarioLoginCache.username;
            movimientoNomina.modo = TipoMovimientoFinanciero.PERCEPCIONES;
            return movimientoNomina;
        }

        /// <summary>
        /// Builds the concept "017" movement for one extra day; the description and reference embed
        /// the day via ToShortDateString, so their text follows the current culture's date format.
        /// </summary>
        private MovimientoNomina inicializarMovimientoNomina(DiaExtra diaExtra, Nomina nomina, long idMovimientoNomina)
        {
            MovimientoNomina movimientoNomina = new MovimientoNomina();
            movimientoNomina.idMovimientoNomina = idMovimientoNomina;
            movimientoNomina.nomina = nomina;
            movimientoNomina.empleado = diaExtra.empleado;
            movimientoNomina.codigoConcepto = "017";
            movimientoNomina.descripcionConcepto = "DIA EXTRA FALTADO " + diaExtra.fechaDiaExtra.ToShortDateString();
            movimientoNomina.fechaMovimiento = DateTime.Now;
            movimientoNomina.monto = diaExtra.monto;
            movimientoNomina.referencia = "Día Extra " + diaExtra.fechaDiaExtra.ToShortDateString();
            movimientoNomina.periodoSemanas = PeriodoSemanas.SEMANAL;
            movimientoNomina.comentarios = diaExtra.comentarios;
            movimientoNomina.codigoModelo = int.Parse(diaExtra.CODIGO_MODELO);
            movimientoNomina.idModelo = diaExtra.idDiaExtra;
            movimientoNomina.usuarioCreacion = UsuarioLoginCache.username;
            movimientoNomina.fechaCreacion = DateTime.Now;
            movimientoNomina.fechaModificacion = DateTime.Now;
            movimientoNomina.usuarioModificacion = UsuarioLoginCache.username;
            movimientoNomina.modo = TipoMovimientoFinanciero.PERCEPCIONES;
            return movimientoNomina;
        }

        /// <summary>
        /// Vacations and incapacities are listed for the sucursal using the current time and the
        /// Nomina, then filtered by employee when one is given.
        /// </summary>
        private void procesarVacaciones(Nomina nomina, ref long idMovimientoNomina, long idEmpleado = 0)
        {
            List<VacacionesIncapacidad> vacacionesIncapacidades = vacacionesIncapacidadModelo
                .listadoVacacionesIncapacidad(0, nomina.sucursal.idSucursal,
                DateTime.Now, false, nomina);
            if (vacacionesIncapacidades != null && vacacionesIncapacidades.Count() > 0)
            {
                foreach (VacacionesIncapacidad vacacionesIncapacidad in vacacionesIncapacidades)
                {
                    if (idEmpleado > 0)
                    {
                        if (vacacionesIncapacidad.empleado.idEmpleado != idEmpleado)
                        {
                            continue;
                        }
                    }

                    bool procesado = procesarMovimientosVacaciones(nomina, vacacionesIncapacidad, ref idMovimientoNomina);
                    // An entry that starts ACTIVO is moved to PROCESANDO_NOMINA and saved, then
                    // also passes the second check, so guardar runs twice for it; an entry already
                    // in PROCESANDO_NOMINA is saved again with the same status.
                    if (procesado && vacacionesIncapacidad.estatus == EstatusVacacionesIncapacidades.ACTIVO)
                    {
                        vacacionesIncapacidad.soloActualizarEstatus = true;
                        vacacionesIncapacidad.estatus = EstatusVacacionesIncapacidades.PROCESANDO_NOMINA;
                        vacacionesIncapacidadModelo.guardar(vacacionesIncapacidad);
                    }
                    if (procesado && vacacionesIncapacidad.estatus == EstatusVacacionesIncapacidades.PROCESANDO_NOMINA)
                    {
                        vacacionesIncapacidad.soloActualizarEstatus = true;
                        vacacionesIncapacidad.estatus = EstatusVacacionesIncapacidades.PROCESANDO_NOMINA;
                        vacacionesIncapacidadModelo.guardar(vacacionesIncapacidad);
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern as the other processors: pre-increment the shared counter, insert, and
        /// succeed only on a positive id.
        /// </summary>
        private bool procesarMovimientosVacaciones(Nomina nomina, VacacionesIncapacidad vacacionesIncapacidad, ref long idMovimientoNomina)
        {
            bool result = false;
            MovimientoNomina movimientoNomina =
                inicializarMovimientoNomina(vacacionesIncapacidad, nomina, ++idMovimientoNomina);
            if (movimientoNomina != null)
            {
                long idMovimiento = altaMovimientoNomina(movimientoNomina);
                result = idMovimiento > 0;
            }
            return result;
        }

        /// <summary>
        /// Concept code, description and monto come from the vacation or incapacity record itself,
        /// so one builder serves every concept that record type can carry.
        /// </summary>
        private MovimientoNomina inicializarMovimientoNomina(VacacionesIncapacidad vacacionesIncapacidad, Nomina nomina, long idMovimientoNomina)
        {
            MovimientoNomina movimientoNomina = new MovimientoNomina();
            movimientoNomina.idMovimientoNomina = idMovimientoNomina;
            movimientoNomina.nomina = nomina;
            movimientoNomina.empleado = vacacionesIncapacidad.empleado;
            movimientoNomina.codigoConcepto = vacacionesIncapacidad.codigoConcepto;
            movimientoNomina.descripcionConcepto = vacacionesIncapacidad.concepto;
            movimientoNomina.fechaMovimiento = DateTime.Now;
            movimientoNomina.monto = vacacionesIncapacidad.monto;
            movimientoNomina.referencia = vacacionesIncapacidad.concepto;
            movimientoNomina.periodoSemanas = PeriodoSemanas.SEMANAL;
            movimientoNomina.comentarios = vacacionesIncapacidad.comentarios;
            movimientoNomina.codigoModelo = int.Parse(vacacionesIncapacidad.CODIGO_MODELO);
            movimientoNomina.idModelo = vacacionesIncapacidad.idVacacionesIncapacidad;
            movimientoNomina.usuarioCreacion = UsuarioLoginCache.username;
            movimientoNomina.fechaCreacion = DateTime.Now;
            movimientoNomina.fechaModificacion = DateTime.Now;
            movimientoNomina.usuarioModificacion = UsuarioLoginCache.username;
            movimientoNomina.modo = TipoMovimientoFinanciero.PERCEPCIONES;
            return movimientoNomina;
        }

        /// <summary>
        /// Consumptions whose settlement condition holds are only collected, and then ended in one
        /// batch call; every other consumption with movements goes through the per-movement
        /// matching below.
        /// </summary>
        private void procesarConsumos(Nomina nomina, ref long idMovimientoNomina, long idEmpleado = 0)
        {
            List<long> consumos = new List<long>();
            List<Consumo> listadoConsumos = consumoModelo.listadoConsumos(0, nomina.sucursal.idSucursal, nomina); ;
            if (listadoConsumos != null && listadoConsumos.Count() > 0)
            {
                foreach (Consumo consumo in listadoConsumos)
                {
                    if (idEmpleado > 0)
                    {
                        if (consumo.empleado.idEmpleado != idEmpleado)
                        {
                            continue;
                        }
                    }
                    // Ending needs a CERRADA Nomina, status ACTIVO_AUTORIZADO and a positive
                    // result from Utils.numeroDiasEntreFechas(fechaFin, nomina.fechaInicio); a
                    // consumption that qualifies gets no movement processing in this run.
                    if ((nomina.estatus == EstatusNomina.CERRADA) && consumo.estatus == EstatusPrestamo.ACTIVO_AUTORIZADO &&
                        Utils.numeroDiasEntreFechas(consumo.fechaFin, nomina.fechaInicio) > 0)
                    {
                        consumos.Add(consumo.idConsumo);
                    }
                    else
                    {
                        if (consumo.movimientos != null && consumo.movimientos.Count() > 0)
                        {
                            // consecutivo is passed as the folio that ends up in the movement's
                            // reference text.
                            bool procesado = procesarMovimientosConsumo(nomina, consumo.movimientos, consumo.empleado, ref idMovimientoNomina, consumo.consecutivo);
                            // A SUSPENDIDO consumption with at least one movement matched in this
                            // Nomina is set back to ACTIVO with a status-only save.
                            if (procesado && consumo.estatus == EstatusPrestamo.SUSPENDIDO)
                            {
                                consumo.soloActualizarEstatus = true;
                                consumo.estatus = EstatusPrestamo.ACTIVO;
                                consumoModelo.guardar(consumo);
                            }
                        }
                    }
                }
            }
            // The batch call is skipped on an empty list, and the logged-in user is recorded as
            // the one who ended them.
            if (consumos.Count() > 0)
            {
                consumoModelo.terminarConsumos(consumos, UsuarioLoginCache.username);
            }
        }

        /// <summary>
        /// Mirrors procesarConsumos for loans: qualifying ACTIVO_AUTORIZADO loans in a CERRADA
        /// Nomina are collected and ended in one batch, and the rest have their matching movements
        /// processed.
        /// </summary>
        private void procesarPrestamos(Nomina nomina, ref long idMovimientoNomina, long idEmpleado = 0)
        {
            List<long> prestamos = new List<long>();
            List<Prestamo> listadoPrestamos = prestamoModelo.listadoPrestamos(0, nomina.sucursal.idSucursal, nomina);
            if (listadoPrestamos != null && listadoPrestamos.Count() > 0)
            {
                foreach (Prestamo prestamo in listadoPrestamos)
                {
                    if (idEmpleado > 0)
                    {
                        if (prestamo.empleado.idEmpleado != idEmpleado)
                        {
                            continue;
                        }
                    }

                    if ((nomina.estatus == EstatusNomina.CERRADA) && prestamo.estatus == EstatusPrestamo.ACTIVO_AUTORIZADO &&
                        Utils.numeroDiasEntreFechas(prestamo.fechaFin, nomina.fechaInicio) > 0)
                    {
                        prestamos.Add(prestamo.idPrestamo);
                    }
                    else
                    {
                        if (prestamo.movimientos != null && prestamo.movimientos.Count() > 0)
                        {
                            bool procesado = procesarMovimientosPrestamo(nomina, prestamo.movimientos, prestamo.empleado, ref idMovimientoNomina);
                            // A SUSPENDIDO loan with a movement matched in this Nomina goes back
                            // to ACTIVO through a status-only save.
                            if (procesado && prestamo.estatus == EstatusPrestamo.SUSPENDIDO)
                            {
                                prestamo.soloActualizarEstatus = true;
                                prestamo.estatus = EstatusPrestamo.ACTIVO;
                                prestamoModelo.guardar(prestamo);
                            }
                        }
                    }
                }
            }
            if (prestamos.Count() > 0)
            {
                prestamoModelo.terminarPrestamos(prestamos, UsuarioLoginCache.username);
            }
        }

        /// <summary>
        /// Returns true if any movement's period matched the Nomina; a CERRADA Nomina only marks
        /// matching movements PAGADO, while a PROVISIONAL one creates a payroll movement and stores
        /// the consumption movement as PENDIENTE.
        /// </summary>
        private bool procesarMovimientosConsumo(Nomina nomina, List<MovimientoConsumo> movimientosConsumo, Empleado empleado, ref long idMovimientoNomina, int consecutivo)
        {
            bool result = false;
            MovimientoNomina movimientoNomina = null;
            foreach (MovimientoConsumo movimientoConsumo in movimientosConsumo)
            {
                // Every movement is reset in memory, but only those matching the period are passed
                // to procesarMovimiento, so the others keep their stored status.
                movimientoConsumo.estatus = EstatusMovimientoPrestamoAhorro.PENDIENTE;
                movimientoConsumo.fechaModificacion = nomina.fechaModificacion;
                movimientoConsumo.usuarioModificacion = nomina.usuarioModificacion;
                if (nomina.estatus == EstatusNomina.CERRADA)
                {
                    // Comparing ToShortDateString text compares calendar days only, so a movement
                    // with the same start and end days but different times still matches.
                    if (nomina.fechaInicio.ToShortDateString().Equals(movimientoConsumo.fechaInicial.ToShortDateString()) &&
                        nomina.fechaFin.ToShortDateString().Equals(movimientoConsumo.fechaFinal.ToShortDateString()))
                    {
                        movimientoConsumo.estatus = EstatusMovimientoPrestamoAhorro.PAGADO;
                        consumoModelo.procesarMovimiento(movimientoConsumo);
                        result = true;
                    }
                }
                else if (nomina.estatus == EstatusNomina.PROVISIONAL)
                {
                    if (nomina.fechaInicio.ToShortDateString().Equals(movimientoConsumo.fechaInicial.ToShortDateString()) &&
                        nomina.fechaFin.ToShortDateString().Equals(movimientoConsumo.fechaFinal.ToShortDateString()))
                    {
                        // The counter is advanced only here, so CERRADA settlement never uses up
                        // movement ids; the insert result is not checked before the consumption
                        // movement is stored.
                        movimientoNomina =
                            inicializarMovimientoNomina(movimientoConsumo, nomina, empleado, ++idMovimientoNomina, consecutivo);
                        altaMovimientoNomina(movimientoNomina);
                        consumoModelo.procesarMovimiento(movimientoConsumo);
                        result = true;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Same rules as procesarMovimientosConsumo, applied to loan movements, with the concept
        /// fixed to "006" by the builder.
        /// </summary>
        private bool procesarMovimientosPrestamo(Nomina nomina, List<MovimientoPrestamo> movimientosPrestamo, Empleado empleado, ref long idMovimientoNomina)
        {
            bool result = false;
            MovimientoNomina movimientoNomina = null;
            foreach (MovimientoPrestamo movimientoPrestamo in movimientosPrestamo)
            {
                movimientoPrestamo.estatus = EstatusMovimientoPrestamoAhorro.PENDIENTE;
                movimientoPrestamo.fechaModificacion = nomina.fechaModificacion;
                movimientoPrestamo.usuarioModificacion = nomina.usuarioModificacion;
                if (nomina.estatus == EstatusNomina.CERRADA)
                {
                    if (nomina.fechaInicio.ToShortDateString().Equals(movimientoPrestamo.fechaInicial.ToShortDateString()) &&
                        nomina.fechaFin.ToShortDateString().Equals(movimientoPrestamo.fechaFinal.ToShortDateString()))
                    {
                        movimientoPrestamo.estatus = EstatusMovimientoPrestamoAhorro.PAGADO;
                        prestamoModelo.procesarMovimiento(movimientoPrestamo);
                        result = true;
                    }
                }
                else if (nomina.estatus == EstatusNomina.PROVISIONAL)
                {
                    if (nomina.fechaInicio.ToShortDateString().Equals(movimientoPrestamo.fechaInicial.ToShortDateString()) &&
                        nomina.fechaFin.ToShortDateString().Equals(movimientoPrestamo.fechaFinal.ToShortDateString()))
                    {
                        movimientoNomina =
                            inicializarMovimientoNomina(movimientoPrestamo, nomina, empleado, ++idMovimientoNomina);
                        altaMovimientoNomina(movimientoNomina);
                        prestamoModelo.procesarMovimiento(movimientoPrestamo);
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Description, reference and comments all carry the loan movement's descripcion; monto is
        /// montoCobrar.
        /// </summary>
        private MovimientoNomina inicializarMovimientoNomina(MovimientoPrestamo movimientoPrestamo, Nomina nomina, Empleado empleado, long idMovimientoNomina)
        {
            MovimientoNomina movimientoNomina = new MovimientoNomina();
            movimientoNomina.idMovimientoNomina = idMovimientoNomina;
            movimientoNomina.nomina = nomina;
            movimientoNomina.empleado = empleado;
            movimientoNomina.codigoConcepto = "006";
            movimientoNomina.descripcionConcepto = movimientoPrestamo.descripcion;
            movimientoNomina.fechaMovimiento = DateTime.Now;
            movimientoNomina.monto = movimientoPrestamo.montoCobrar;
            movimientoNomina.referencia = movimientoPrestamo.descripcion;
            movimientoNomina.periodoSemanas = PeriodoSemanas.SEMANAL;
            movimientoNomina.comentarios = movimientoPrestamo.descripcion;
            movimientoNomina.codigoModelo = int.Parse(movimientoPrestamo.CODIGO_MODELO);
            movimientoNomina.idModelo = movimientoPrestamo.idMovimientoPrestamo;
            movimientoNomina.usuarioCreacion = UsuarioLoginCache.username;
            movimientoNomina.fechaCreacion = DateTime.Now;
            movimientoNomina.fechaModificacion = DateTime.Now;
            movimientoNomina.usuarioModificacion = UsuarioLoginCache.username;
            movimientoNomina.modo = TipoMovimientoFinanciero.PERCEPCIONES;
            return movimientoNomina;
        }

        /// <summary>
        /// The folio is zero-padded to five digits, so 42 gives "Folio 00042", while 123456 is not
        /// cut and gives "Folio 123456".
        /// </summary>
        private MovimientoNomina inicializarMovimientoNomina(MovimientoConsumo movimientoConsumo, Nomina nomina, Empleado empleado, long idMovimientoNomina, int folio)
        {
            MovimientoNomina movimientoNomina = new MovimientoNomina();
            movimientoNomina.idMovimientoNomina = idMovimientoNomina;
            movimientoNomina.nomina = nomina;
            movimientoNomina.empleado = empleado;
            movimientoNomina.codigoConcepto = movimientoConsumo.codigoConcepto;
            movimientoNomina.descripcionConcepto = movimientoConsumo.descripcion;
            movimientoNomina.fechaMovimiento = DateTime.Now;
            movimientoNomina.monto = movimientoConsumo.montoCobrar;
            movimientoNomina.referencia = "Folio "+ folio.ToString("00000");
            movimientoNomina.periodoSemanas = PeriodoSemanas.SEMANAL;
            movimientoNomina.comentarios = movimientoConsumo.descripcion;
            movimientoNomina.codigoModelo = int.Parse(movimientoConsumo.CODIGO_MODELO);
            movimientoNomina.idModelo = movimientoConsumo.idMovimientoConsumo;
            movimientoNomina.usuarioCreacion = UsuarioLoginCache.username;
            movimientoNomina.fechaCreacion = DateTime.Now;
            movimientoNomina.fechaModificacion = DateTime.Now;
            movimientoNomina.usuarioModificacion = UsuarioLoginCache.username;
            movimientoNomina.modo = TipoMovimientoFinanciero.PERCEPCIONES;
            return movimientoNomina;
        }

        public List<CatalogoGenerico> semanasNomina(long idSucursal, int anio)
        {
            return repositorioNomina.semanasNomina(idSucursal, anio, tipoConexion);
        }

        public DataTable tablaMovimientosNomina(long idNomina, long idEmpleado)
        {
            return repositorioNomina.tablaMovimientosNomina(idNomina, idEmpleado, tipoConexion);
        }

        /// <summary>
        /// SUBIR pushes one local Nomina and its movements online and returns true only if the
        /// online insert gives a positive id; any other mode pulls online Nominas matching
        /// identificador into the local store and always returns true.
        /// </summary>
        public bool migrarDescargarMovimientosNomina(Nomina nomina, long idSucursal, ModoMovimiento modoMovimiento, int identificador)
        {
            bool result = false;
            if (modoMovimiento == ModoMovimiento.SUBIR)
            {
                // The local movements are then read with nomina.idNomina, the id the Nomina has in
                // the local store.
                long id = repositorioNomina.entityAdd(nomina, TipoConexion.ONLINE);
                if (id > 0)
                {
                    List<MovimientoNomina> movimientosNomina = repositorioNomina.movimientosNominaEmpleado(0, nomina.idNomina, true, TipoConexion.LOCAL);
                    if (movimientosNomina != null && movimientosNomina.Count() > 0)
                    {
                        foreach (MovimientoNomina movimientoNomina in movimientosNomina)
                        {
                            // The repository is called directly, so the concept "020" savings
                            // withdrawal in altaMovimientoNomina is not applied again during
                            // migration.
                            repositorioNomina.altaMovimientoNomina(movimientoNomina, TipoConexion.ONLINE);
                        }
                    }
                    // Loans and consumptions are migrated by sucursal, while vacations and extra
                    // days are migrated for this Nomina.
                    prestamoModelo.migrarDescargarPrestamos(0, nomina.sucursal.idSucursal, modoMovimiento);
                    consumoModelo.migrarDescargarConsumos(0, nomina.sucursal.idSucursal, modoMovimiento);
                    vacacionesIncapacidadModelo.migrarDescargarVacacionesIncapacidades(0, nomina.sucursal.idSucursal, modoMovimiento, nomina);
                    diaExtraModelo.migrarDescargarDiaExtra(modoMovimiento, nomina);
                    result = true;
                }
            }
            else
            {
                List<Nomina> nominas = repositorioNomina.listaNomina(idSucursal, true, identificador, 0, TipoConexion.ONLINE);
                if (nominas != null && nominas.Count() > 0)
                {
                    long id = 0;
                    bool yaExiste = false;
                    foreach (Nomina nominaOnline in nominas)
                    {
                        // Online rows are checked again for the exact identificador, and rows that
                        // do not match are ignored.
                        if (!nominaOnline.identificador.Equals(identificador))
                        {
                            continue;
                        }
                        // yaExiste is reset for each online Nomina so an earlier update does not
                        // carry over.
                        yaExiste = false;
                        // The status is set before the local write, so the local copy is stored as
                        // SINCRONIZADO whether it is inserted or updated.
                        nominaOnline.estatus = EstatusNomina.SINCRONIZADO;
                        // The nomina parameter is reused to hold the local lookup; its incoming
                        // value plays no part in this branch.
                        nomina = repositorioNomina.nominaPorId(nominaOnline.idNomina, TipoConexion.LOCAL);
                        if (nomina == null)
                        {
                            id = repositorioNomina.entityAdd(nominaOnline, TipoConexion.LOCAL);
                        }
                        else
                        {
                            // A locally ELIMINADA Nomina is left as it is, and none of its related
                            // records are downloaded.
                            if (nomina.estatus == EstatusNomina.ELIMINADA)
                            {
                                continue;
                            }
                            else
                            {
                                id = repositorioNomina.entityUpdate(nominaOnline, TipoConexion.LOCAL);
                                yaExiste = true;
                            }
                        }
                        // An existing local Nomina gets only its vacations and extra days
                        // refreshed; its movements are not copied again.
                        if (yaExiste)
                        {
                            vacacionesIncapacidadModelo.migrarDescargarVacacionesIncapacidades(0, nominaOnline.sucursal.idSucursal,
                                   modoMovimiento, nominaOnline);
                            diaExtraModelo.migrarDescargarDiaExtra(modoMovimiento, nominaOnline);
                        } else
                        {
                            // If the local insert does not give a positive id, the movements are
                            // skipped, but vacations and extra days are still downloaded.
                            if (id > 0)
                            {
                                List<MovimientoNomina> movimientosNomina = repositorioNomina.movimientosNominaEmpleado(0, nominaOnline.idNomina, true, TipoConexion.ONLINE);
                                if (movimientosNomina != null && movimientosNomina.Count() > 0)
                                {
                                    foreach (MovimientoNomina movimientoNomina in movimientosNomina)
                                    {
                                        // A movement is inserted only when no local row exists
                                        // with the same movement id and employee, so running the
                                        // download again adds no duplicates.
                                        if (!repositorioNomina.movimientosNominaPorIds(movimientoNomina.idMovimientoNomina, movimientoNomina.empleado.idEmpleado, TipoConexion.LOCAL))
                                        {
                                            repositorioNomina.altaMovimientoNomina(movimientoNomina, TipoConexion.LOCAL);
                                        }
                                    }
                                }
                            }
                            vacacionesIncapacidadModelo.migrarDescargarVacacionesIncapacidades(0, nominaOnline.sucursal.idSucursal,
                                  modoMovimiento, nominaOnline);
                            diaExtraModelo.migrarDescargarDiaExtra(modoMovimiento, nominaOnline);
                        }
                    }
                }
                // Loans and consumptions are downloaded for every sucursal and employee, even when
                // no online Nomina was found.
                prestamoModelo.migrarDescargarPrestamos(0, 0, modoMovimiento);
                consumoModelo.migrarDescargarConsumos(0, 0, modoMovimiento);
                result = true;
            }
            return result;
        }

        public List<ConceptoNomina> listaConceptosVacaciones()
        {
            return repositorioNomina.listaConceptosVacaciones();
        }

        /// <summary>
        /// Reads a single movement by id on the current connection.
        /// </summary>
        public MovimientoNomina movimientosNominaPorId(long idMovimientoNomina)
        {
            return repositorioNomina.movimientosNominaPorId(idMovimientoNomina, tipoConexion);
        }

        /// <summary>
        /// Updates the stored movement as given; unlike altaMovimientoNomina it does no savings
        /// handling for concept "020".
        /// </summary>
        public long modificarMovimientoNomina(MovimientoNomina movimientoNomina)
        {
            return repositorioNomina.modificarMovimientoNomina(movimientoNomina, tipoConexion);
        }

        /// <summary>
        /// Deletes by movement id and employee; the boolean result is the repository's.
        /// </summary>
        public bool eliminarMovimiento(long idMovimientoNomina, long idEmpleado)
        {
            return repositorioNomina.eliminarMovimiento(idMovimientoNomina, idEmpleado, tipoConexion);
        }

        /// <summary>
        /// idAhorro 0 inserts a new savings record and any other value updates it; both paths
        /// return the Ahorro the repository hands back.
        /// </summary>
        public Ahorro guardaAhorro(Ahorro ahorro)
        {
            if (ahorro.idAhorro == 0)
            {
                return repositorioNomina.guardaAhorro(ahorro, tipoConexion);
            }
            else
            {
                return repositorioNomina.actualizarAhorro(ahorro, tipoConexion);
            }
        }

        /// <summary>
        /// procesarAhorros calls this with idEmpleado 0 and filters by employee itself, while
        /// altaMovimientoNomina passes the movement's employee.
        /// </summary>
        public List<Ahorro> buscarAhorros(long idEmpleado, long idSucursal)
        {
            return repositorioNomina.buscarAhorros(idEmpleado, idSucursal, tipoConexion);
        }

        public Ahorro obtenerAhorro(long idAhorro)
        {
            return repositorioNomina.obtenerAhorro(idAhorro, tipoConexion);
        }

        public DetalleAhorro guardarDetalleAhorro(DetalleAhorro detalleAhorro)
        {
            return repositorioNomina.guardarDetalleAhorro(detalleAhorro, tipoConexion);
        }

        /// <summary>
        /// The argument is a probe; procesarAhorros fills only idAhorro and nomina before the
        /// lookup.
        /// </summary>
        public DetalleAhorro obtenerDetalleAhorro(DetalleAhorro detalleAhorro)
        {
            return repositorioNomina.obtenerDetalleAhorro(detalleAhorro, tipoConexion);
        }


        /// <summary>
        /// With montoAhorrado 1,000 and montoAhorro 200, the detail goes 1,000 to 1,200; for OMITIR
        /// with nomina's fechaFin inside the omission window, montoAhorro is 0 and the balance
        /// stays 1,000.
        /// </summary>
        private DetalleAhorro inicializarDetalleAhorro(Ahorro ahorro, DateTime fechaFinNomina)
        {
            DetalleAhorro detalleAhorro = new DetalleAhorro();
            detalleAhorro.idAhorro = ahorro.idAhorro;
            detalleAhorro.montoInicial = ahorro.montoAhorrado;
            if (ahorro.estatus == EstatusAhorro.OMITIR && Utils.isBetweenDateEqual(fechaFinNomina,ahorro.inicioOmision,ahorro.finOmision))
            {
                detalleAhorro.montoAhorro = 0;
                detalleAhorro.montoFinal = ahorro.montoAhorrado + detalleAhorro.montoAhorro;
            }
            else
            {
                detalleAhorro.montoAhorro = ahorro.montoAhorro;
                detalleAhorro.montoFinal = ahorro.montoAhorrado + ahorro.montoAhorro;
            }
            
            return detalleAhorro;
        }

        /// <summary>
        /// Stores a withdrawal detail linked to the movement through idMovimientoNomina;
        /// altaMovimientoNomina ignores the detail returned here.
        /// </summary>
        private DetalleAhorro procesarAhorroRetiro(DetalleAhorro detalleAhorro, MovimientoNomina movimientoNomina)
        {
            DetalleAhorro detalleRetiro = inicializarDetalleAhorroRetiro(detalleAhorro, movimientoNomina);
            detalleRetiro.usuarioCreacion = movimientoNomina.usuarioCreacion;
            detalleRetiro.fechaCreacion = DateTime.Now;
            detalleRetiro.comentarios = movimientoNomina.comentarios;
            detalleRetiro.idMovimientoNomina = movimientoNomina.idMovimientoNomina;
            guardarDetalleAhorro(detalleRetiro);
            return detalleRetiro;
        }
        /// <summary>
        /// The new detail starts from the previous montoFinal and subtracts the movement's monto:
        /// 1,200 minus 300 gives 900, and a monto above the balance, such as 200 minus 300, gives
        /// -100.
        /// </summary>
        private DetalleAhorro inicializarDetalleAhorroRetiro(DetalleAhorro detalleAhorro, MovimientoNomina movimientoNomina)
        {
            DetalleAhorro result = new DetalleAhorro();
            result.idAhorro = detalleAhorro.idAhorro;
            result.montoInicial = detalleAhorro.montoFinal;
            result.montoAhorro = movimientoNomina.monto;
            result.montoFinal = result.montoInicial - result.montoAhorro;
            result.nomina = movimientoNomina.nomina;
            return result;
        }

        /// <summary>
        /// Returns the repository's integer result for the given Nomina on the current connection.
        /// </summary>
        public int validarEmpledosInactivosEnMovimientos(long idNomina)
        {
            return repositorioNomina.validarEmpledosInactivosEnMovimientos(idNomina, tipoConexion);
        }
    }
}
