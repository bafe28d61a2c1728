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
        static NominaPruebas()
        {
            BaseDatos.preparar(TipoConexion.Interna, TipoConexion.MySQL, TipoConexion.SERVIDOREXTERNO, TipoConexion.ONLINE);
            UsuarioLoginCache.username = UsuarioLoginCache.username ?? "PRUEBA";
        }

        static long unico()
        {
            return new Random(Guid.NewGuid().GetHashCode()).Next(100000000, 999999999);
        }

        static void sql(string consulta, object parametros = null)
        {
            using (var db = new MySqlConnection(RepositorioBase.cadenaConexion(TipoConexion.LOCAL)))
                db.Execute(consulta, parametros);
        }

        static void sinImplementarEnOtraArea(Action accion)
        {
            try { accion(); } catch (NotImplementedException) { }
        }

        static DateTime lunes = Utils.periodoNominaCalcular(DateTime.Today).fecha.AddDays(Utils.periodoNominaCalcular(DateTime.Today).atras);

        [Fact]
        public void uniformeSeGuardaBuscaYListaEnCombo()
        {
            var modelo = new UniformeModelo();
            var uniforme = new Uniforme { codigo = "U" + unico(), descripcion = "Camisa", precio = 150 };
            long id = modelo.guardar(uniforme);
            Assert.True(id > 0);
            uniforme.descripcion = "Camisa manga larga";
            uniforme.movimientoSucursal = new MovimientoSucursal();
            Assert.Equal(id, modelo.guardar(uniforme));

            Assert.Equal("Camisa manga larga", modelo.uniformePorId(id).descripcion);
            Assert.Equal(id, modelo.uniformePorCodigo(uniforme.codigo).idUniforme);
            var combo = modelo.catalogo(true).ToList();
            Assert.Equal(0, combo[0].idUniforme);
            Assert.Contains(combo, x => x.idUniforme == id);
            Assert.DoesNotContain(modelo.catalogo(false), x => x.idUniforme == 0);
        }

        [Fact]
        public void uniformeSeCopiaALaWebConSusParametros()
        {
            var parametros = new[] { Parametros.AFECTAR_INTERNET, Parametros.AFECTAR_INTERNET_PRODUCTOS };
            var uniforme = new Uniforme { codigo = "W" + unico(), descripcion = "Pantalón" };
            UsuarioLoginCache.parametrosActivos.AddRange(parametros);
            try { new UniformeModelo().guardar(uniforme); }
            finally { parametros.ToList().ForEach(x => UsuarioLoginCache.parametrosActivos.Remove(x)); }
            var web = new UniformeModelo { tipoConexion = TipoConexion.Interna };
            Assert.Equal(uniforme.codigo, web.uniformePorId(uniforme.idUniforme).codigo);

            var descargado = new Uniforme { idUniforme = uniforme.idUniforme + 1000000, codigo = "D" + unico(), descripcion = "Gorra" };
            descargado.movimientoSucursal.estatus = 2;
            new UniformeModelo().guardaMigradoDescargado(descargado, TipoMovimiento.Registrar);
            Assert.Equal(descargado.codigo, new UniformeModelo().uniformePorId(descargado.idUniforme).codigo);
        }

        [Fact]
        public void adquisicionDeEmpleadoSeGuardaYListaPorEstatus()
        {
            var modelo = new AdquisicionEmpleadoModelo();
            var adquisicion = new AdquisicionEmpleado { descripcion = "Botas", monto = 450, fechaAdquisicion = DateTime.Today };
            adquisicion.empleado.idEmpleado = unico();
            sinImplementarEnOtraArea(() => modelo.guardar(adquisicion));
            Assert.Equal("Botas", modelo.buscarAdquisicionPorId(adquisicion.idAdquisicionEmpleado).descripcion);
            Assert.Single(modelo.listadoAdquisicion(adquisicion.empleado.idEmpleado, EstatusAdquisicion.Pendiente));

            adquisicion.estatus = EstatusAdquisicion.Descontada;
            sinImplementarEnOtraArea(() => modelo.guardar(adquisicion));
            Assert.Empty(modelo.listadoAdquisicion(adquisicion.empleado.idEmpleado, EstatusAdquisicion.Pendiente));
            Assert.Single(modelo.listadoAdquisicion(adquisicion.empleado.idEmpleado, EstatusAdquisicion.Descontada));
        }

        static DiaExtra diaExtra(DateTime fecha)
        {
            var dia = new DiaExtra { fechaDiaExtra = fecha, fechaNomina = fecha, monto = 300, estatus = EstatusDiaExtra.Capturado, comentarios = "Domingo" };
            dia.empleado.idEmpleado = unico();
            return dia;
        }

        [Fact]
        public void diaExtraSeGuardaValidaYFiltra()
        {
            var modelo = new DiaExtraModelo();
            var fecha = new DateTime(2001, 1, 1).AddDays(unico() % 3000);
            var dia = diaExtra(fecha);
            long id = modelo.guardar(dia);
            Assert.True(modelo.validaDiaExtraExistente(dia.empleado.idEmpleado, fecha.AddHours(5)));
            Assert.False(modelo.validaDiaExtraExistente(dia.empleado.idEmpleado, fecha.AddDays(1)));

            dia.estatus = EstatusDiaExtra.PENDIENTE;
            Assert.Equal(id, modelo.guardar(dia));
            Assert.Equal(EstatusDiaExtra.PENDIENTE, modelo.diaExtraPorId(id).estatus);
            Assert.Contains(modelo.listadoDiasExtra(fecha, fecha, EstatusDiaExtra.PENDIENTE, true, true, false), x => x.idDiaExtra == id);
            Assert.DoesNotContain(modelo.listadoDiasExtra(fecha, fecha, EstatusDiaExtra.Capturado, true, true, false), x => x.idDiaExtra == id);
            Assert.DoesNotContain(modelo.listadoDiasExtra(fecha.AddDays(1), fecha.AddDays(2), EstatusDiaExtra.PENDIENTE, false, false, true), x => x.idDiaExtra == id);
        }

        [Fact]
        public void diasExtraYVacacionesSeMigranEntreSqlServerYMySql()
        {
            var dia = diaExtra(DateTime.Today);
            var modelo = new DiaExtraModelo();
            modelo.guardar(dia);
            modelo.migrarDescargarDiaExtra(ModoMovimiento.Migracion, null);
            var mysql = new DiaExtraModelo { tipoConexion = TipoConexion.MySQL };
            var copia = mysql.diaExtraPorId(dia.idDiaExtra);
            Assert.Equal(dia.empleado.idEmpleado, copia.empleado.idEmpleado);

            copia.comentarios = "Cambiado en MySQL";
            mysql.guardar(copia);
            modelo.migrarDescargarDiaExtra(ModoMovimiento.Normal, null);
            Assert.Equal("Cambiado en MySQL", modelo.diaExtraPorId(dia.idDiaExtra).comentarios);

            var vacaciones = vacacionesDe(unico(), DateTime.Today, 3);
            var vacacionesModelo = new VacacionesIncapacidadModelo();
            vacacionesModelo.guardar(vacaciones);
            vacacionesModelo.migrarDescargarVacacionesIncapacidades(vacaciones.empleado.idEmpleado, 0, ModoMovimiento.Migracion, null);
            Assert.NotNull(new VacacionesIncapacidadModelo { tipoConexion = TipoConexion.MySQL }.vacacionesIncapacidadPorId(vacaciones.idVacacionesIncapacidad));
        }

        static VacacionesIncapacidad vacacionesDe(long idSucursal, DateTime inicio, int dias)
        {
            var vacaciones = new VacacionesIncapacidad { codigoConcepto = "001", concepto = "VACACIONES", fechaInicio = inicio, fechaReincorporacion = inicio.AddDays(dias), monto = 500, usuarioModificacion = "PRUEBA" };
            vacaciones.empleado.idEmpleado = unico();
            vacaciones.empleado.sueldo = 700;
            vacaciones.sucursal.idSucursal = idSucursal;
            return vacaciones;
        }

        [Fact]
        public void vacacionesSeListanPorValidacionYPorNomina()
        {
            var modelo = new VacacionesIncapacidadModelo();
            long sucursal = unico();
            var vacaciones = vacacionesDe(sucursal, new DateTime(2020, 3, 2), 5);
            long id = modelo.guardar(vacaciones);
            vacaciones.estatus = EstatusVacacionesIncapacidades.Autorizada;
            Assert.Equal(id, modelo.guardar(vacaciones));
            Assert.Equal(EstatusVacacionesIncapacidades.Autorizada, modelo.vacacionesIncapacidadPorId(id).estatus);

            long empleado = vacaciones.empleado.idEmpleado;
            Assert.Single(modelo.listadoVacacionesIncapacidad(empleado, 0, new DateTime(2020, 3, 4), true, null));
            Assert.Empty(modelo.listadoVacacionesIncapacidad(empleado, 0, new DateTime(2020, 3, 20), true, null));
            var nomina = new Nomina { fechaInicio = new DateTime(2020, 3, 6), fechaFin = new DateTime(2020, 3, 12) };
            Assert.Single(modelo.listadoVacacionesIncapacidad(0, sucursal, DateTime.Now, false, nomina));
            nomina.fechaInicio = new DateTime(2020, 3, 9);
            Assert.Empty(modelo.listadoVacacionesIncapacidad(0, sucursal, DateTime.Now, false, nomina));
        }

        static Prestamo prestamoDe(long idSucursal, EstatusPrestamo estatus, DateTime fin)
        {
            var prestamo = new Prestamo { monto = 1000, estatus = estatus, fechaInicio = lunes.AddDays(-14), fechaFin = fin };
            prestamo.empleado.idEmpleado = unico();
            prestamo.sucursal.idSucursal = idSucursal;
            prestamo.movimientos.Add(new MovimientoPrestamo { descripcion = "Pago 1", montoCobrar = 500, fechaInicial = lunes, fechaFinal = lunes.AddDays(6) });
            return prestamo;
        }

        [Fact]
        public void prestamoConMovimientosSeProcesaYTermina()
        {
            var modelo = new PrestamoModelo();
            var prestamo = prestamoDe(unico(), EstatusPrestamo.ACTIVO, lunes.AddDays(6));
            Assert.True(new AreaPrestamo().guardar(prestamo) > 0);
            Assert.True(modelo.guardarMovimientos(prestamo));
            var movimiento = prestamo.movimientos[0];
            Assert.NotNull(modelo.obtenerMovimientosPorIds(prestamo.idPrestamo, movimiento.idMovimientoPrestamo));

            movimiento.estatus = EstatusMovimientoPrestamoAhorro.PAGADO;
            Assert.True(modelo.procesarMovimiento(movimiento));
            var leido = modelo.listadoPrestamos(prestamo.empleado.idEmpleado, 0, null).Single();
            Assert.Equal(EstatusMovimientoPrestamoAhorro.PAGADO, leido.movimientos.Single().estatus);

            modelo.migrarDescargarPrestamos(prestamo.empleado.idEmpleado, 0, ModoMovimiento.Descargar);
            var externo = new PrestamoModelo { tipoConexion = TipoConexion.SERVIDOREXTERNO }.prestamoPorId(prestamo.idPrestamo);
            Assert.Equal(movimiento.idMovimientoPrestamo, externo.movimientos.Single().idMovimientoPrestamo);

            Assert.True(modelo.terminarPrestamos(new List<long> { prestamo.idPrestamo }, "PRUEBA"));
            Assert.Empty(modelo.listadoPrestamos(prestamo.empleado.idEmpleado, 0, null));
            Assert.Equal(EstatusPrestamo.Termino, modelo.listadoPrestamos(prestamo.empleado.idEmpleado, 0, null, true).Single().estatus);

        }

        static Consumo consumoDe(long idSucursal, string concepto)
        {
            var consumo = new Consumo { codigoConcepto = concepto, estatus = EstatusPrestamo.ACTIVO, monto = 200, fechaInicio = lunes, fechaFin = lunes.AddDays(6) };
            consumo.empleado.idEmpleado = unico();
            consumo.sucursal.idSucursal = idSucursal;
            consumo.movimientos.Add(new MovimientoConsumo { descripcion = "Pago 1 de 1", montoCobrar = 200, fechaInicial = lunes, fechaFinal = lunes.AddDays(6), estatus = EstatusMovimientoPrestamoAhorro.Capturado });
            return consumo;
        }

        [Fact]
        public void consumoConMovimientosPorConsecutivoConceptoYTermino()
        {
            var modelo = new ConsumoModelo();
            long sucursal = unico();
            var consumo = consumoDe(sucursal, "009");
            long id = modelo.guardar(consumo);
            modelo.guardar(consumoDe(sucursal, "010"));
            var leido = modelo.consumoPorConsecutivo(consumo.consecutivo);
            Assert.Equal(id, leido.idConsumo);
            Assert.Equal("009", leido.movimientos.Single().codigoConcepto);
            var conceptos = new List<UsuarioConcepto> { new UsuarioConcepto { codigoConcepto = "009" } };
            Assert.Single(modelo.listadoConsumos(0, sucursal, null, false, conceptos));
            Assert.Equal(2, modelo.listadoConsumos(0, sucursal, null).Count);

            var nuevos = new List<MovimientoConsumo> { new MovimientoConsumo { idConsumo = id, descripcion = "Pago 1 de 2", montoCobrar = 100 }, new MovimientoConsumo { idConsumo = id, descripcion = "Pago 2 de 2", montoCobrar = 100 } };
            Assert.True(modelo.guardarMovimientosConsumo(id, nuevos));
            var movimientos = modelo.consumoPorId(id).movimientos;
            Assert.Equal(2, movimientos.Count);
            movimientos[1].estatus = EstatusMovimientoPrestamoAhorro.PAGADO;
            Assert.True(modelo.procesarMovimiento(movimientos[1]));
            Assert.Equal(EstatusMovimientoPrestamoAhorro.PAGADO, modelo.obtenerMovimientosPorIds(id, movimientos[1].idMovimientoConsumo).estatus);

            modelo.migrarDescargarConsumos(consumo.empleado.idEmpleado, 0, ModoMovimiento.Migracion);
            Assert.Equal(consumo.consecutivo, new ConsumoModelo { tipoConexion = TipoConexion.MySQL }.consumoPorId(id).consecutivo);
            Assert.True(modelo.terminarConsumos(new List<long> { id }, "PRUEBA"));
            Assert.Equal(EstatusPrestamo.Termino, modelo.consumoPorId(id).estatus);

        }

        [Fact]
        public void incapacidadGeneraConsumoDeReincorporacionEnLaSemanaDeNomina()
        {
            var miercoles = new DateTime(2024, 5, 8);
            var incapacidad = vacacionesDe(unico(), miercoles.AddDays(-3), 3);
            incapacidad.codigoConcepto = "019";
            var modelo = new ConsumoModelo();
            long id = modelo.generarConsumoIncapacidad(incapacidad, 3);
            var consumo = modelo.consumoPorId(id);
            Assert.Equal(300, consumo.monto);
            Assert.Equal(new DateTime(2024, 5, 6), consumo.fechaInicio);
            Assert.Equal(new DateTime(2024, 5, 12), consumo.movimientos.Single().fechaFinal);
        }

        static Nomina nominaDe(long idSucursal, EstatusNomina estatus)
        {
            var nomina = new Nomina { identificador = unico(), semana = "Semana prueba", fechaInicio = lunes, fechaFin = lunes.AddDays(6), estatus = estatus, usuarioModificacion = "PRUEBA" };
            nomina.sucursal.idSucursal = idSucursal;
            return nomina;
        }

        static MovimientoNomina movimientoDe(Nomina nomina, long idEmpleado, string concepto, TipoMovimientoFinanciero modo, double monto)
        {
            var movimiento = new MovimientoNomina { nomina = nomina, codigoConcepto = concepto, descripcionConcepto = "Concepto " + concepto, monto = monto, modo = modo, usuarioCreacion = "PRUEBA" };
            movimiento.empleado.idEmpleado = idEmpleado;
            return movimiento;
        }

        [Fact]
        public void nominaYSusMovimientos()
        {
            var modelo = new NominaModelo();
            long sucursal = unico(), empleado = unico();
            var nomina = nominaDe(sucursal, EstatusNomina.PROVISIONAL);
            long id = modelo.guardar(nomina);
            Assert.Equal(id, modelo.nominaPorFecha(lunes.AddDays(3), sucursal).idNomina);
            Assert.Equal(id, modelo.listaNomina(sucursal, false, 0, lunes.Year).Single().idNomina);
            Assert.Equal(nomina.identificador, modelo.semanasNomina(sucursal, lunes.Year).Single().id);

            long idSueldo = modelo.altaMovimientoNomina(movimientoDe(nomina, empleado, "001", TipoMovimientoFinanciero.PERCEPCIONES, 1500));
            var descuento = movimientoDe(nomina, empleado, "006", TipoMovimientoFinanciero.RESTA, 100);
            long idDescuento = modelo.altaMovimientoNomina(descuento);
            Assert.Equal(2, modelo.movimientosNominaEmpleado(empleado, id, true).Count);
            Assert.Equal(idDescuento, modelo.movimientosNominaEmpleado(empleado, id, false).Single().idMovimientoNomina);

            descuento.monto = 150;
            Assert.Equal(idDescuento, modelo.modificarMovimientoNomina(descuento));
            Assert.Equal(150, modelo.movimientosNominaPorId(idDescuento).monto);
            Assert.Equal(2, modelo.tablaMovimientosNomina(id, empleado).Rows.Count);
            Assert.True(modelo.eliminarMovimiento(idSueldo, empleado));
            Assert.False(modelo.eliminarMovimiento(idSueldo, empleado));

            sql("INSERT INTO Empleado (idEmpleado, estatus) VALUES (@empleado, @baja)", new { empleado, baja = (int)EstatusEmpleado.Alta + 1 });
            Assert.Equal(1, modelo.validarEmpledosInactivosEnMovimientos(id));
        }

        [Fact]
        public void conceptosDelUsuarioSinPercepcionesYDeVacaciones()
        {
            string usuario = "U" + unico(), deduccion = unico().ToString(), percepcion = unico().ToString();
            sql("INSERT INTO ConceptoNomina (codigo, descripcion, modo, esVacaciones) VALUES (@deduccion, 'DESCUENTO', @resta, 0), (@percepcion, 'VACACIONES', @percepciones, 1)",
                new { deduccion, percepcion, resta = (int)TipoMovimientoFinanciero.RESTA, percepciones = (int)TipoMovimientoFinanciero.PERCEPCIONES });
            sql("INSERT INTO UsuarioConcepto (usuario, codigoConcepto) VALUES (@usuario, @deduccion), (@usuario, @percepcion)", new { usuario, deduccion, percepcion });
            var modelo = new NominaModelo();
            var conceptos = modelo.conceptosUsuario(usuario);
            Assert.Equal(2, conceptos.Count);

            var combo = modelo.listaConceptosNomina(true, true, conceptos);
            Assert.Equal(new[] { "", deduccion }, combo.Select(x => x.codigo));
            Assert.Equal(2, modelo.listaConceptosNomina(false, false, conceptos).Count);
            Assert.Contains(modelo.listaConceptosVacaciones(), x => x.codigo == percepcion);
            Assert.DoesNotContain(modelo.listaConceptosVacaciones(), x => x.codigo == deduccion);
        }

        [Fact]
        public void retiroDeAhorroConConcepto020()
        {
            var modelo = new NominaModelo();
            long sucursal = unico();
            var nomina = nominaDe(sucursal, EstatusNomina.PROVISIONAL);
            modelo.guardar(nomina);
            var ahorro = new Ahorro { estatus = EstatusAhorro.ACTIVO, montoAhorro = 100, montoAhorrado = 1000 };
            ahorro.empleado.idEmpleado = unico();
            ahorro.sucursal.idSucursal = sucursal;
            modelo.guardaAhorro(ahorro);
            modelo.guardarDetalleAhorro(new DetalleAhorro { idAhorro = ahorro.idAhorro, nomina = nomina, montoInicial = 900, montoAhorro = 100, montoFinal = 1000 });

            modelo.altaMovimientoNomina(movimientoDe(nomina, ahorro.empleado.idEmpleado, "020", TipoMovimientoFinanciero.RESTA, 400));
            var detalles = modelo.obtenerAhorro(ahorro.idAhorro).detalles;
            Assert.Equal(2, detalles.Count);
            Assert.Equal(600, detalles.Last().montoFinal);
            Assert.Equal(600, modelo.obtenerDetalleAhorro(new DetalleAhorro { idAhorro = ahorro.idAhorro, nomina = nomina }).montoFinal);
        }

        [Fact]
        public void cerrarNominaPagaMovimientosTerminaVencidosYActualizaAhorros()
        {
            var modelo = new NominaModelo();
            var prestamos = new PrestamoModelo();
            long sucursal = unico();
            var vigente = prestamoDe(sucursal, EstatusPrestamo.SUSPENDIDO, lunes.AddDays(6));
            var vencido = prestamoDe(sucursal, EstatusPrestamo.ACTIVO_AUTORIZADO, lunes.AddDays(-1));
            foreach (var prestamo in new[] { vigente, vencido })
            {
                prestamos.guardar(prestamo);
                prestamos.guardarMovimientos(prestamo);
            }
            var nomina = nominaDe(sucursal, EstatusNomina.PROVISIONAL);
            modelo.guardar(nomina);
            var ahorro = new Ahorro { estatus = EstatusAhorro.ACTIVO, montoAhorro = 100, montoAhorrado = 1000 };
            ahorro.sucursal.idSucursal = sucursal;
            modelo.guardaAhorro(ahorro);
            modelo.guardarDetalleAhorro(new DetalleAhorro { idAhorro = ahorro.idAhorro, nomina = nomina, montoInicial = 1000, montoAhorro = 100, montoFinal = 1100 });

            nomina.estatus = EstatusNomina.CERRADA;
            Assert.Equal(nomina.idNomina, modelo.guardar(nomina));
            var pagado = prestamos.prestamoPorId(vigente.idPrestamo);
            Assert.Equal(EstatusPrestamo.ACTIVO, pagado.estatus);
            Assert.Equal(EstatusMovimientoPrestamoAhorro.PAGADO, pagado.movimientos.Single().estatus);
            Assert.Equal(EstatusPrestamo.Termino, prestamos.prestamoPorId(vencido.idPrestamo).estatus);
            Assert.Equal(1100, modelo.obtenerAhorro(ahorro.idAhorro).montoAhorrado);
        }

        [Fact]
        public void nominaSeSubeYSeDescargaDeLaWeb()
        {
            var modelo = new NominaModelo();
            long sucursal = unico();
            var nomina = nominaDe(sucursal, EstatusNomina.CERRADA);
            modelo.guardar(nomina);
            long idMovimiento = modelo.altaMovimientoNomina(movimientoDe(nomina, unico(), "001", TipoMovimientoFinanciero.PERCEPCIONES, 900));
            modelo.migrarDescargarMovimientosNomina(nomina, sucursal, ModoMovimiento.SUBIR, 0);
            var online = new NominaModelo { tipoConexion = TipoConexion.ONLINE };
            Assert.Equal(nomina.identificador, online.nominaPorId(nomina.idNomina).identificador);
            Assert.Equal(900, online.movimientosNominaPorId(idMovimiento).monto);

            var web = online.nominaPorId(nomina.idNomina);
            web.semana = "Editada en la web";
            online.guardar(web);
            Assert.True(modelo.migrarDescargarMovimientosNomina(null, sucursal, ModoMovimiento.Descargar, (int)web.identificador));
            var descargada = modelo.nominaPorId(nomina.idNomina);
            Assert.Equal(EstatusNomina.SINCRONIZADO, descargada.estatus);
            Assert.Equal("Editada en la web", descargada.semana);
        }

        [Fact]
        public void traspasoDeUniformesConSusViajes()
        {
            var modelo = new TraspasoUniformeModelo();
            long orden = unico(), destino = unico();
            var traspaso = new TraspasoUniforme { accion = AccionesTraspaso.GenerarTraspaso, numeroOrden = orden, idSucursalDestino = destino, estatus = EstatusVentas.ENPROCESO, chofer = "" };
            traspaso.productosTraspaso = new List<UniformeTraspaso> { new UniformeTraspaso { idUniforme = 1, cantidad = 3 }, new UniformeTraspaso { idUniforme = 2, cantidad = 5 } };
            var dto = modelo.guardar(traspaso);
            Assert.Equal(2, modelo.buscar(dto).productosTraspaso.Count());
            Assert.Equal(1, modelo.validarOrden(orden, destino));
            Assert.Equal(0, modelo.validarOrden(orden, destino + 1));

            traspaso.chofer = "JUAN";
            Assert.Equal(1, modelo.asignarChofer(traspaso));
            modelo.actualizarNumeroImpresion(dto.idTraspaso, "TICKETS", EstatusVentas.EMISION);
            modelo.actualizarNumeroImpresion(dto.idTraspaso, "TICKETS", EstatusVentas.EMISION);
            var leido = modelo.buscar(dto);
            Assert.Equal(2, leido.numeroImpresion);
            Assert.Equal("JUAN", leido.chofer);

            var primero = modelo.registrarFlujo(traspaso);
            Assert.Equal(2, modelo.replicarFlujo(primero, true).numeroViaje);
            Assert.Equal(2, modelo.numeroViajesActual(dto.idTraspaso));
            Assert.Equal(1, modelo.regresarFlujoTraspasos(dto.idTraspaso, FlujoPedido.ENVIADO, 1));
            Assert.Equal(FlujoPedido.ENVIADO, modelo.obtenerFlujosTraspaso(dto.idTraspaso)[0].estatus);
            Assert.Null(modelo.obtenerFlujoTraspaso(dto.idTraspaso, 3));

            traspaso.motivoCancelacion = "Error de captura";
            sinImplementarEnOtraArea(() => modelo.cancelar(traspaso, dto));
            Assert.Equal(0, modelo.validarOrden(orden, destino));
            Assert.All(modelo.obtenerFlujosTraspaso(dto.idTraspaso), x => Assert.Equal(FlujoPedido.Cancelado, x.estatus));
        }
    }
}
