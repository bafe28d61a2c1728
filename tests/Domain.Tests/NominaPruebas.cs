/*
 * Integration tests for the payroll and branch warehouse models: uniforms, employee acquisitions,
 * extra days, vacations and disabilities, loans, consumptions, payrolls, savings and uniform
 * transfers. The static constructor prepares four connections and fills the login cache only where
 * it is empty, so sucursalActual can be used below when checking warehouse moves and the daily
 * withdrawal. Fixtures use random nine-digit ids from unico, so queries scoped to an employee,
 * branch or code see only the current test's rows. The sql helper works directly on the LOCAL
 * MySQL database, both to plant rows the models read and to check stock effects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.Utils;
using Common.ValueObjects;
using Dapper;
using DataAccess.Repositories;
using Domain.Models;
using MySqlConnector;
using Xunit;

namespace Domain.Tests
{
    public class NominaPruebas
    {
        /// <summary>
        /// The atras offset from periodoNominaCalcular is added to today as days, and the fixtures
        /// treat lunes through lunes plus 6 as the current payroll week.
        /// </summary>
        static readonly DateTime lunes = DateTime.Today.AddDays(Utils.periodoNominaCalcular(DateTime.Today).atras);

        static NominaPruebas()
        {
            BaseDatos.preparar(TipoConexion.Interna, TipoConexion.MySQL, TipoConexion.SERVIDOREXTERNO, TipoConexion.ONLINE);
            // The ?? operators keep any user or branch already set and supply defaults only when
            // empty; the default branch is 1, the same branch that
            // consumo007DescargadoYDiaExtraProcesadoAjustanElRetiroDelDia hardcodes.
            UsuarioLoginCache.username = UsuarioLoginCache.username ?? "PRUEBA";
            UsuarioLoginCache.sucursalActual = UsuarioLoginCache.sucursalActual ?? new Sucursal { idSucursal = 1 };
        }

        static long unico()
        {
            // The range is 100000000 to 999999998, so the result always has nine digits and stays
            // below int.MaxValue; this is what lets a payroll identificador be cast to int further
            // down.
            return new Random(Guid.NewGuid().GetHashCode()).Next(100000000, 999999999);
        }

        static T sql<T>(string consulta, object parametros)
        {
            // Opens a new connection on the LOCAL connection string for each call and returns
            // Dapper's scalar result; INSERT statements also go through here, and their return
            // value is ignored.
            using (var db = new MySqlConnection(RepositorioBase.cadenaConexion(TipoConexion.LOCAL)))
                return db.ExecuteScalar<T>(consulta, parametros);
        }

        // Lo que el documento movió en el almacén de la sucursal.
        static double movido(string concepto, long idOrigen, long idSucursal)
        {
            // COALESCE turns an empty result into 0, so a document with no moves or a cancelled
            // one reads as 0.0; the tests expect removals to come back as negative sums and the
            // transfer's arrival as a positive sum.
            return sql<double>("SELECT COALESCE(SUM(cantidad), 0) FROM AjustesAlmacen WHERE concepto = @concepto AND idOrigen = @idOrigen AND idSucursal = @idSucursal",
                new { concepto, idOrigen, idSucursal });
        }

        [Fact]
        public void uniformeSeGuardaListaEnComboYSeCopiaALaWeb()
        {
            var modelo = new UniformeModelo();
            var uniforme = new Uniforme { codigo = "U" + unico(), descripcion = "Camisa" };
            // Both saves run with the two AFECTAR_INTERNET parameters enabled. The second save,
            // with a movimientoSucursal attached, changes the description, and the reread through
            // Interna must return that changed description.
            BaseDatos.conParametros(() =>
            {
                modelo.guardar(uniforme);
                uniforme.descripcion = "Camisa larga";
                uniforme.movimientoSucursal = new MovimientoSucursal();
                modelo.guardar(uniforme);
            }, Parametros.AFECTAR_INTERNET, Parametros.AFECTAR_INTERNET_PRODUCTOS);
            long id = uniforme.idUniforme;
            Assert.Equal("Camisa larga", new UniformeModelo { tipoConexion = TipoConexion.Interna }.uniformePorCodigo(uniforme.codigo).descripcion);
            // With true, the catalog starts with an entry whose idUniforme is 0, ahead of the real
            // rows; with false, the new uniform appears among the rows.
            Assert.Equal(0, modelo.catalogo(true).First().idUniforme);
            Assert.Contains(modelo.catalogo(false), x => x.idUniforme == id);
        }

        [Fact]
        public void adquisicionDeEmpleadoSacaDelAlmacenUnaVezYCambiaDeEstatus()
        {
            var modelo = new AdquisicionEmpleadoModelo();
            var adquisicion = new AdquisicionEmpleado { descripcion = "Botas", empleado = new Empleado { idEmpleado = unico() } };
            adquisicion.productosAlmacen.Add(new ProductoAlmacen { idProducto = unico(), cantidad = 2 });
            // The first save stores the acquisition with its default status. The second save,
            // after the switch to Descontada, is the one that must take out the 2 units, which
            // reads as -2 for this document at the current branch.
            modelo.guardar(adquisicion);
            Assert.Equal("Botas", modelo.buscarAdquisicionPorId(adquisicion.idAdquisicionEmpleado).descripcion);
            adquisicion.estatus = EstatusAdquisicion.Descontada;
            modelo.guardar(adquisicion);
            Assert.Equal(-2.0, movido("ADQUISICION", adquisicion.idAdquisicionEmpleado, UsuarioLoginCache.sucursalActual.idSucursal));
            Assert.Empty(modelo.listadoAdquisicion(adquisicion.empleado.idEmpleado, EstatusAdquisicion.Pendiente));
            Assert.Single(modelo.listadoAdquisicion(adquisicion.empleado.idEmpleado, EstatusAdquisicion.Descontada));
        }

        static DiaExtra diaExtra(DateTime fecha)
        {
            // fechaDiaExtra and fechaNomina share one date, and each call gets its own random
            // employee; the 300 amount is what the daily withdrawal test later offsets.
            return new DiaExtra { fechaDiaExtra = fecha, fechaNomina = fecha, monto = 300, estatus = EstatusDiaExtra.Capturado, empleado = new Empleado { idEmpleado = unico() } };
        }

        [Fact]
        public void diaExtraSeValidaFiltraYMigraEntreSqlServerYMySql()
        {
            var modelo = new DiaExtraModelo();
            // unico() % 3000 gives 0 to 2999 days, so the date lies within about eight years after
            // 2001-01-01 and varies from run to run.
            var fecha = new DateTime(2001, 1, 1).AddDays(unico() % 3000);
            var dia = diaExtra(fecha);
            long id = modelo.guardar(dia);
            // Five hours into the same day still counts as existing, while the next day does not,
            // so the check compares by calendar date.
            Assert.True(modelo.validaDiaExtraExistente(dia.empleado.idEmpleado, fecha.AddHours(5)));
            Assert.False(modelo.validaDiaExtraExistente(dia.empleado.idEmpleado, fecha.AddDays(1)));
            Assert.Contains(modelo.listadoDiasExtra(fecha, fecha, EstatusDiaExtra.Capturado, true, true, false), x => x.idDiaExtra == id);
            Assert.DoesNotContain(modelo.listadoDiasExtra(fecha, fecha, EstatusDiaExtra.PENDIENTE, true, false, true), x => x.idDiaExtra == id);

            // Migracion copies to the MySQL side and the copy is edited there; the Normal pass
            // must then bring that edit back, so the default model reads PENDIENTE.
            modelo.migrarDescargarDiaExtra(ModoMovimiento.Migracion, null);
            var mysql = new DiaExtraModelo { tipoConexion = TipoConexion.MySQL };
            var copia = mysql.diaExtraPorId(id);
            copia.estatus = EstatusDiaExtra.PENDIENTE;
            mysql.guardar(copia);
            modelo.migrarDescargarDiaExtra(ModoMovimiento.Normal, null);
            Assert.Equal(EstatusDiaExtra.PENDIENTE, modelo.diaExtraPorId(id).estatus);
        }

        [Fact]
        public void consumo007DescargadoYDiaExtraProcesadoAjustanElRetiroDelDia()
        {
            // A unique corte user ties the consumption and the extra day to one daily withdrawal
            // report.
            string corte = "C" + unico();
            var consumo = consumoDe(1, "007");
            consumo.estatus = EstatusPrestamo.Descargado;
            consumo.monto = 100;
            consumo.usuarioCorte = corte;
            new ConsumoModelo().guardar(consumo);
            var dia = diaExtra(DateTime.Today);
            dia.usuarioCorte = corte;
            var modelo = new DiaExtraModelo();
            modelo.guardar(dia);
            dia.estatus = EstatusDiaExtra.Procesado;
            modelo.guardar(dia);
            // identificador is today as yyMMdd, so 2024-05-08 gives 240508. The expected -200
            // equals the consumption's 100 minus the processed extra day's 300, and branch 1
            // matches the default sucursalActual.
            var retiro = new RetiroDiario { identificador = int.Parse(DateTime.Now.ToString("yyMMdd")), sucursal = UsuarioLoginCache.sucursalActual, usuarioReportar = corte };
            Assert.Equal(-200, new RetiroModelo().buscarRetiroDiario(retiro).montoActual);
        }

        static VacacionesIncapacidad vacacionesDe(long idSucursal, DateTime inicio, int dias)
        {
            // fechaReincorporacion is inicio plus dias, so 2020-03-02 with 5 days gives
            // 2020-03-07.
            return new VacacionesIncapacidad { codigoConcepto = "001", fechaInicio = inicio, fechaReincorporacion = inicio.AddDays(dias),
                empleado = new Empleado { idEmpleado = unico(), sueldo = 700 }, sucursal = new Sucursal { idSucursal = idSucursal } };
        }

        [Fact]
        public void vacacionesSeListanPorValidacionYPorNomina()
        {
            var modelo = new VacacionesIncapacidadModelo();
            long sucursal = unico();
            var vacaciones = vacacionesDe(sucursal, new DateTime(2020, 3, 2), 5);
            modelo.guardar(vacaciones);
            long empleado = vacaciones.empleado.idEmpleado;
            // By employee with a reference date: 2020-03-04 falls inside 03-02..03-07, and
            // 2020-03-20 does not.
            Assert.Single(modelo.listadoVacacionesIncapacidad(empleado, 0, new DateTime(2020, 3, 4), true, null));
            Assert.Empty(modelo.listadoVacacionesIncapacidad(empleado, 0, new DateTime(2020, 3, 20), true, null));
            var nomina = new Nomina { fechaInicio = new DateTime(2020, 3, 6), fechaFin = new DateTime(2020, 3, 12) };
            // By branch with a payroll: the week 03-06..03-12 overlaps the absence, but once the
            // week starts on 03-09, after the return on 03-07, nothing overlaps.
            Assert.Single(modelo.listadoVacacionesIncapacidad(0, sucursal, DateTime.Now, false, nomina));
            nomina.fechaInicio = new DateTime(2020, 3, 9);
            Assert.Empty(modelo.listadoVacacionesIncapacidad(0, sucursal, DateTime.Now, false, nomina));
        }

        static Prestamo prestamoDe(long idSucursal, EstatusPrestamo estatus, DateTime fin)
        {
            // The loan starts two weeks before lunes and has one 500 charge covering
            // lunes..lunes+6; fechaFin decides whether the closing test treats it as current or
            // overdue.
            var prestamo = new Prestamo { estatus = estatus, fechaInicio = lunes.AddDays(-14), fechaFin = fin,
                empleado = new Empleado { idEmpleado = unico() }, sucursal = new Sucursal { idSucursal = idSucursal } };
            prestamo.movimientos.Add(new MovimientoPrestamo { montoCobrar = 500, fechaInicial = lunes, fechaFinal = lunes.AddDays(6) });
            return prestamo;
        }

        [Fact]
        public void prestamoSeProcesaMigraYTermina()
        {
            var modelo = new PrestamoModelo();
            var prestamo = prestamoDe(0, EstatusPrestamo.ACTIVO, lunes);
            long empleado = prestamo.empleado.idEmpleado;
            // The loan is stored through AreaPrestamo and its movements through PrestamoModelo;
            // guardarMovimientos must fill idMovimientoPrestamo, which the next lookup reads.
            new AreaPrestamo().guardar(prestamo);
            modelo.guardarMovimientos(prestamo);
            var movimiento = modelo.obtenerMovimientosPorIds(prestamo.idPrestamo, prestamo.movimientos[0].idMovimientoPrestamo);
            movimiento.estatus = EstatusMovimientoPrestamoAhorro.PAGADO;
            Assert.True(modelo.procesarMovimiento(movimiento));

            // Descargar must leave exactly the paid movement on the SERVIDOREXTERNO copy.
            Assert.True(modelo.migrarDescargarPrestamos(empleado, 0, ModoMovimiento.Descargar));
            var externo = new PrestamoModelo { tipoConexion = TipoConexion.SERVIDOREXTERNO }.prestamoPorId(prestamo.idPrestamo);
            Assert.Equal(movimiento.idMovimientoPrestamo, externo.movimientos.Single().idMovimientoPrestamo);

            Assert.True(modelo.terminarPrestamos(new List<long> { prestamo.idPrestamo }, "PRUEBA"));
            // After terminarPrestamos the default listing leaves the loan out, while the extra
            // true argument returns it with status Termino.
            Assert.Empty(modelo.listadoPrestamos(empleado, 0, null));
            Assert.Equal(EstatusPrestamo.Termino, modelo.listadoPrestamos(empleado, 0, null, true).Single().estatus);
        }

        static Consumo consumoDe(long idSucursal, string concepto)
        {
            var consumo = new Consumo { codigoConcepto = concepto, estatus = EstatusPrestamo.ACTIVO, fechaInicio = lunes,
                empleado = new Empleado { idEmpleado = unico() }, sucursal = new Sucursal { idSucursal = idSucursal } };
            consumo.movimientos.Add(new MovimientoConsumo { montoCobrar = 200, estatus = EstatusMovimientoPrestamoAhorro.Capturado });
            return consumo;
        }

        [Fact]
        public void consumoPorConsecutivoYConceptoSeMigraYTermina()
        {
            var modelo = new ConsumoModelo();
            var consumo = consumoDe(unico(), "009");
            long id = modelo.guardar(consumo);
            // This second consumption on the same branch, with concept 010, is what the concept
            // filter below must exclude.
            modelo.guardar(consumoDe(consumo.sucursal.idSucursal, "010"));
            // The movement read back by consecutivo carries the consumption's concept 009.
            Assert.Equal("009", modelo.consumoPorConsecutivo(consumo.consecutivo).movimientos.Single().codigoConcepto);
            var conceptos = new List<UsuarioConcepto> { new UsuarioConcepto { codigoConcepto = "009" } };
            Assert.Single(modelo.listadoConsumos(0, consumo.sucursal.idSucursal, null, false, conceptos));

            // Two more movements are appended, and the one at index 1 is then paid through
            // procesarMovimiento.
            modelo.guardarMovimientosConsumo(id, new List<MovimientoConsumo> { new MovimientoConsumo { idConsumo = id }, new MovimientoConsumo { idConsumo = id } });
            var segundo = modelo.consumoPorId(id).movimientos[1];
            segundo.estatus = EstatusMovimientoPrestamoAhorro.PAGADO;
            Assert.True(modelo.procesarMovimiento(segundo));

            // A product row is planted directly in ProductoConsumo. After the concept changes to
            // 008 and a Migracion pass, the MySQL side must return that row under 008.
            sql<int>("INSERT INTO ProductoConsumo (idConsumo, cantidad) VALUES (@id, 2)", new { id });
            consumo.codigoConcepto = "008";
            modelo.guardar(consumo);
            modelo.migrarDescargarConsumos(consumo.empleado.idEmpleado, 0, ModoMovimiento.Migracion);
            Assert.Single(new RepositorioConsumo().productosConsumo(id, "008", TipoConexion.MySQL));
            // Switching to Descargado with a 2-unit product must take those units out of the
            // branch warehouse, which reads back as -2.
            consumo.estatus = EstatusPrestamo.Descargado;
            consumo.productos = new List<ProductoConsumo> { new ProductoConsumo { idProducto = unico(), cantidad = 2 } };
            modelo.guardar(consumo);
            Assert.Equal(-2.0, movido("CONSUMO", id, consumo.sucursal.idSucursal));

            Assert.True(modelo.terminarConsumos(new List<long> { id }, "PRUEBA"));
            Assert.Equal(EstatusPrestamo.Termino, modelo.consumoPorId(id).estatus);
        }

        [Fact]
        public void incapacidadPorRiesgoAutorizadaDaDeAltaAlEmpleadoYGeneraConsumoEnLaSemanaDeReincorporacion()
        {
            // 2024-05-08 is a Wednesday. The disability starts on 05-05 and lasts 3 days, ending
            // with a return on 05-08, so the consumption must span that week from Monday 05-06 to
            // Sunday 05-12.
            var miercoles = new DateTime(2024, 5, 8);
            var incapacidad = vacacionesDe(0, miercoles.AddDays(-3), 3);
            incapacidad.codigoConcepto = "016";
            incapacidad.estatus = EstatusVacacionesIncapacidades.Autorizada;
            long empleado = incapacidad.empleado.idEmpleado;
            // Alta + 1 seeds the employee in a status other than Alta, so a reactivation can be
            // observed.
            sql<int>("INSERT INTO Empleado (idEmpleado, estatus) VALUES (@empleado, @baja)", new { empleado, baja = (int)EstatusEmpleado.Alta + 1 });
            // Saved with CARGO_REINCORPORACION_INCAPACIDAD enabled; concept 016 with Autorizada
            // status must reactivate the employee and create exactly one 019 consumption of 300.
            BaseDatos.conParametros(() => new VacacionesIncapacidadModelo().guardar(incapacidad), Parametros.CARGO_REINCORPORACION_INCAPACIDAD);
            Assert.Equal((int)EstatusEmpleado.Alta, sql<int>("SELECT estatus FROM Empleado WHERE idEmpleado = @empleado", new { empleado }));
            var consumo = new ConsumoModelo().listadoConsumos(empleado, 0, null, true).Single();
            Assert.Equal("019", consumo.codigoConcepto);
            Assert.Equal(300.0, consumo.monto);
            Assert.Equal(new DateTime(2024, 5, 6), consumo.fechaInicio);
            Assert.Equal(new DateTime(2024, 5, 12), consumo.movimientos.Single().fechaFinal);
        }

        static Nomina nominaDe(long idSucursal, EstatusNomina estatus)
        {
            // Saved right away so that idNomina is set; the week spans lunes..lunes+6.
            var nomina = new Nomina { identificador = unico(), fechaInicio = lunes, fechaFin = lunes.AddDays(6), estatus = estatus, sucursal = new Sucursal { idSucursal = idSucursal } };
            new NominaModelo().guardar(nomina);
            return nomina;
        }

        static MovimientoNomina movimientoDe(Nomina nomina, long idEmpleado, string concepto, TipoMovimientoFinanciero modo, double monto = 400)
        {
            // The default amount of 400 is what the savings withdrawal test subtracts.
            return new MovimientoNomina { nomina = nomina, codigoConcepto = concepto, monto = monto, modo = modo, empleado = new Empleado { idEmpleado = idEmpleado } };
        }

        [Fact]
        public void nominaPorFechaSemanasYMovimientos()
        {
            var modelo = new NominaModelo();
            long sucursal = unico(), empleado = unico();
            var nomina = nominaDe(sucursal, EstatusNomina.PROVISIONAL);
            long id = nomina.idNomina;
            // Any date inside the week, here lunes+3, resolves to this payroll.
            Assert.Equal(id, modelo.nominaPorFecha(lunes.AddDays(3), sucursal).idNomina);
            Assert.Equal(nomina.identificador, modelo.semanasNomina(sucursal, lunes.Year).Single().id);
            Assert.Single(modelo.listaNomina(sucursal, false, 0, lunes.Year));

            long idSueldo = modelo.altaMovimientoNomina(movimientoDe(nomina, empleado, "001", TipoMovimientoFinanciero.PERCEPCIONES));
            var descuento = movimientoDe(nomina, empleado, "006", TipoMovimientoFinanciero.RESTA);
            long idDescuento = modelo.altaMovimientoNomina(descuento);
            // With false, only the 006 deduction comes back, even though a 001 perception was also
            // added.
            Assert.Equal(idDescuento, modelo.movimientosNominaEmpleado(empleado, id, false).Single().idMovimientoNomina);
            Assert.Equal(idDescuento, modelo.modificarMovimientoNomina(descuento));
            // After the salary row is deleted only the deduction remains, hence one table row.
            Assert.True(modelo.eliminarMovimiento(idSueldo, empleado));
            Assert.Equal(1, modelo.tablaMovimientosNomina(id, empleado).Rows.Count);

            // Once the employee is marked non-Alta, the validation counts that one employee who
            // has movements.
            sql<int>("INSERT INTO Empleado (idEmpleado, estatus) VALUES (@empleado, @baja)", new { empleado, baja = (int)EstatusEmpleado.Alta + 1 });
            Assert.Equal(1, modelo.validarEmpledosInactivosEnMovimientos(id));
        }

        [Fact]
        public void conceptosDelUsuarioSinPercepcionesYDeVacaciones()
        {
            string usuario = "U" + unico(), deduccion = unico().ToString(), percepcion = unico().ToString();
            // Plants a deduction flagged as not vacation and a perception flagged as vacation,
            // then assigns both to a random user.
            sql<int>("INSERT INTO ConceptoNomina (codigo, modo, esVacaciones) VALUES (@deduccion, @resta, 0), (@percepcion, @percepciones, 1)",
                new { deduccion, percepcion, resta = TipoMovimientoFinanciero.RESTA, percepciones = TipoMovimientoFinanciero.PERCEPCIONES });
            sql<int>("INSERT INTO UsuarioConcepto (usuario, codigoConcepto) VALUES (@usuario, @deduccion), (@usuario, @percepcion)", new { usuario, deduccion, percepcion });
            var modelo = new NominaModelo();
            var conceptos = modelo.conceptosUsuario(usuario);
            // With true, true the list begins with a blank code and leaves out the perception;
            // with false, false both concepts come back without the blank.
            Assert.Equal(new[] { "", deduccion }, modelo.listaConceptosNomina(true, true, conceptos).Select(x => x.codigo));
            Assert.Equal(2, modelo.listaConceptosNomina(false, false, conceptos).Count);
            Assert.Contains(modelo.listaConceptosVacaciones(), x => x.codigo == percepcion);
            Assert.DoesNotContain(modelo.listaConceptosVacaciones(), x => x.codigo == deduccion);
        }

        static Ahorro ahorroDe(Nomina nomina)
        {
            var modelo = new NominaModelo();
            var ahorro = new Ahorro { montoAhorro = 100, empleado = new Empleado { idEmpleado = unico() }, sucursal = nomina.sucursal };
            modelo.guardaAhorro(ahorro);
            // Savings of 100 with a detail for this payroll whose montoFinal is 1100.
            modelo.guardarDetalleAhorro(new DetalleAhorro { idAhorro = ahorro.idAhorro, nomina = nomina, montoFinal = 1100 });
            return ahorro;
        }

        [Fact]
        public void retiroDeAhorroConConcepto020()
        {
            var modelo = new NominaModelo();
            var nomina = nominaDe(unico(), EstatusNomina.PROVISIONAL);
            var ahorro = ahorroDe(nomina);
            modelo.altaMovimientoNomina(movimientoDe(nomina, ahorro.empleado.idEmpleado, "020", TipoMovimientoFinanciero.RESTA));
            // A 020 deduction of the default 400 adds a second detail with 1100 - 400 = 700, and
            // the detail looked up for this payroll returns that 700.
            Assert.Equal(new[] { 1100.0, 700.0 }, modelo.obtenerAhorro(ahorro.idAhorro).detalles.Select(x => x.montoFinal));
            Assert.Equal(700.0, modelo.obtenerDetalleAhorro(new DetalleAhorro { idAhorro = ahorro.idAhorro, nomina = nomina }).montoFinal);
        }

        [Fact]
        public void nominaSeProcesaPorEmpleadoYAlCerrarsePagaTerminaVencidosYActualizaAhorros()
        {
            var prestamos = new PrestamoModelo();
            long sucursal = unico();
            var nomina = nominaDe(sucursal, EstatusNomina.PROVISIONAL);
            var ahorro = ahorroDe(nomina);
            long empleado = ahorro.empleado.idEmpleado;
            // This employee row with sueldo 700 on the test branch is what procesarNomina turns
            // into the 001 line.
            sql<int>("INSERT INTO Empleado (idEmpleado, idSucursal, sueldo) VALUES (@empleado, @sucursal, 700)", new { empleado, sucursal });
            // The current loan is suspended, ends at lunes+6 and belongs to the savings employee;
            // the overdue one ends at lunes-1 and belongs to another employee.
            var vigente = prestamoDe(sucursal, EstatusPrestamo.SUSPENDIDO, lunes.AddDays(6));
            vigente.empleado = ahorro.empleado;
            var vencido = prestamoDe(sucursal, EstatusPrestamo.ACTIVO_AUTORIZADO, lunes.AddDays(-1));
            foreach (var prestamo in new[] { vigente, vencido })
            {
                prestamos.guardar(prestamo);
                prestamos.guardarMovimientos(prestamo);
            }

            var modelo = new NominaModelo();
            Assert.True(modelo.procesarNomina(nomina, empleado) > 0);
            var movimientos = modelo.movimientosNominaEmpleado(empleado, nomina.idNomina, true);
            // Expected lines: the 700 salary (001), the loan's weekly 500 charge (006) and the 100
            // savings (025); processing also makes the suspended loan ACTIVO.
            Assert.Equal(new[] { "001", "006", "025" }, movimientos.Select(x => x.codigoConcepto));
            Assert.Equal(new[] { 700.0, 500.0, 100.0 }, movimientos.Select(x => x.monto));
            Assert.Equal(EstatusPrestamo.ACTIVO, prestamos.prestamoPorId(vigente.idPrestamo).estatus);

            // Saving the payroll as CERRADA must return its id, pay the current loan's movement,
            // end the overdue loan and record 100 as saved.
            nomina.estatus = EstatusNomina.CERRADA;
            Assert.Equal(nomina.idNomina, modelo.guardar(nomina));
            Assert.Equal(EstatusMovimientoPrestamoAhorro.PAGADO, prestamos.prestamoPorId(vigente.idPrestamo).movimientos.Single().estatus);
            Assert.Equal(EstatusPrestamo.Termino, prestamos.prestamoPorId(vencido.idPrestamo).estatus);
            Assert.Equal(100.0, modelo.obtenerAhorro(ahorro.idAhorro).montoAhorrado);
        }

        [Fact]
        public void nominaSeSubeYSeDescargaDeLaWeb()
        {
            var modelo = new NominaModelo();
            long sucursal = unico();
            var nomina = nominaDe(sucursal, EstatusNomina.CERRADA);
            long idMovimiento = modelo.altaMovimientoNomina(movimientoDe(nomina, unico(), "001", TipoMovimientoFinanciero.PERCEPCIONES, 900));
            // SUBIR pushes the closed payroll's movements to the ONLINE connection, where the 900
            // amount must be readable by movement id.
            Assert.True(modelo.migrarDescargarMovimientosNomina(nomina, sucursal, ModoMovimiento.SUBIR, 0));
            var online = new NominaModelo { tipoConexion = TipoConexion.ONLINE };
            Assert.Equal(900.0, online.movimientosNominaPorId(idMovimiento).monto);

            var web = online.nominaPorId(nomina.idNomina);
            web.semana = "Editada en la web";
            online.guardar(web);
            // Descargar takes the web identificador, which has nine digits and so fits in an int.
            // It must pull the web edit back and mark the local payroll SINCRONIZADO.
            Assert.True(modelo.migrarDescargarMovimientosNomina(null, sucursal, ModoMovimiento.Descargar, (int)web.identificador));
            var descargada = modelo.nominaPorId(nomina.idNomina);
            Assert.Equal(EstatusNomina.SINCRONIZADO, descargada.estatus);
            Assert.Equal("Editada en la web", descargada.semana);
        }

        [Fact]
        public void traspasoDeUniformesConSusViajesYCancelacion()
        {
            var modelo = new TraspasoUniformeModelo();
            long destino = unico();
            var traspaso = new TraspasoUniforme { accion = AccionesTraspaso.Creacion, numeroOrden = unico(), idSucursalDestino = destino, chofer = "JUAN" };
            // Two lines totalling 3 units, so the transfer must add a +3 adjustment and raise the
            // destination's ExistenciaUniforme by 3 while the general Existencia table stays at 0.
            traspaso.productosTraspaso = new List<UniformeTraspaso> { new UniformeTraspaso { idUniforme = 1, cantidad = 1 }, new UniformeTraspaso { idUniforme = 2, cantidad = 2 } };
            var dto = modelo.guardar(traspaso);
            Assert.Equal(3.0, movido("TRASPASO_UNIFORME", dto.idTraspaso, destino));
            Assert.Equal(0.0, sql<double>("SELECT COALESCE(SUM(existencia), 0) FROM Existencia WHERE idSucursal = @destino", new { destino }));
            Assert.Equal(3.0, sql<double>("SELECT SUM(existencia) FROM ExistenciaUniforme WHERE idSucursal = @destino", new { destino }));
            Assert.Equal(1, modelo.validarOrden(traspaso.numeroOrden, destino));
            Assert.Equal(1, modelo.asignarChofer(traspaso));
            modelo.actualizarNumeroImpresion(dto.idTraspaso, "TICKETS", EstatusVentas.EMISION);
            Assert.Equal(2, modelo.buscar(dto).productosTraspaso.Count());

            // The first trip is registered and then replicated as trip 2 with no products;
            // regresarFlujoTraspasos sets trip 1 back to ENVIADO and affects one row.
            var primero = modelo.registrarFlujo(traspaso);
            Assert.Equal(2, modelo.replicarFlujo(primero, true).numeroViaje);
            Assert.Empty(modelo.obtenerFlujoTraspaso(dto.idTraspaso, 2).productosViaje);
            Assert.Equal(1, modelo.regresarFlujoTraspasos(dto.idTraspaso, FlujoPedido.ENVIADO, 1));

            // Cancelling must undo everything: adjustments net to 0, uniform stock returns to 0,
            // the order number no longer validates, and every flow is Cancelado.
            modelo.cancelar(traspaso, dto);
            Assert.Equal(0.0, movido("TRASPASO_UNIFORME", dto.idTraspaso, destino));
            Assert.Equal(0.0, sql<double>("SELECT SUM(existencia) FROM ExistenciaUniforme WHERE idSucursal = @destino", new { destino }));
            Assert.Equal(0, modelo.validarOrden(traspaso.numeroOrden, destino));
            Assert.All(modelo.obtenerFlujosTraspaso(dto.idTraspaso), x => Assert.Equal(FlujoPedido.Cancelado, x.estatus));
        }
    }
}
