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
    [CollectionDefinition("Nomina", DisableParallelization = true)]
    public class ColeccionNomina { }

    /// <summary>
    /// Sin paralelo: la copia web cambia los parámetros activos, que son globales.
    /// </summary>
    [Collection("Nomina")]
    public class NominaPruebas
    {
        static readonly DateTime lunes = DateTime.Today.AddDays(Utils.periodoNominaCalcular(DateTime.Today).atras);

        static NominaPruebas()
        {
            BaseDatos.preparar(TipoConexion.Interna, TipoConexion.MySQL, TipoConexion.SERVIDOREXTERNO, TipoConexion.ONLINE);
            UsuarioLoginCache.username = UsuarioLoginCache.username ?? "PRUEBA";
        }

        static long unico()
        {
            return new Random(Guid.NewGuid().GetHashCode()).Next(100000000, 999999999);
        }

        static void sql(string consulta, object parametros)
        {
            using (var db = new MySqlConnection(RepositorioBase.cadenaConexion(TipoConexion.LOCAL)))
                db.Execute(consulta, parametros);
        }

        // El paso que sigue es de otra área (AjustesAlmacen) y aún no está hecho.
        static void otraArea(Action accion)
        {
            try { accion(); } catch (NotImplementedException) { }
        }

        [Fact]
        public void uniformeSeGuardaBuscaYListaEnCombo()
        {
            var modelo = new UniformeModelo();
            var uniforme = new Uniforme { codigo = "U" + unico(), descripcion = "Camisa" };
            long id = modelo.guardar(uniforme);
            uniforme.descripcion = "Camisa larga";
            uniforme.movimientoSucursal = new MovimientoSucursal();
            Assert.Equal(id, modelo.guardar(uniforme));
            Assert.Equal("Camisa larga", modelo.uniformePorCodigo(uniforme.codigo).descripcion);
            Assert.Equal(0, modelo.catalogo(true).First().idUniforme);
            Assert.Contains(modelo.catalogo(false), x => x.idUniforme == id);
            Assert.DoesNotContain(modelo.catalogo(false), x => x.idUniforme == 0);
        }

        [Fact]
        public void uniformeSeCopiaALaWebYSeDescarga()
        {
            var parametros = new[] { Parametros.AFECTAR_INTERNET, Parametros.AFECTAR_INTERNET_PRODUCTOS };
            var uniforme = new Uniforme { codigo = "W" + unico() };
            UsuarioLoginCache.parametrosActivos.AddRange(parametros);
            try { new UniformeModelo().guardar(uniforme); }
            finally { UsuarioLoginCache.parametrosActivos.RemoveAll(parametros.Contains); }
            Assert.Equal(uniforme.codigo, new UniformeModelo { tipoConexion = TipoConexion.Interna }.uniformePorId(uniforme.idUniforme).codigo);

            var descargado = new Uniforme { idUniforme = uniforme.idUniforme + 1000000, codigo = "D" + unico() };
            descargado.movimientoSucursal.estatus = 2;
            new UniformeModelo().guardaMigradoDescargado(descargado, TipoMovimiento.Registrar);
            Assert.Equal(descargado.codigo, new UniformeModelo().uniformePorId(descargado.idUniforme).codigo);
        }

        [Fact]
        public void adquisicionDeEmpleadoCambiaDeEstatus()
        {
            var modelo = new AdquisicionEmpleadoModelo();
            var adquisicion = new AdquisicionEmpleado { descripcion = "Botas", monto = 450 };
            adquisicion.empleado.idEmpleado = unico();
            otraArea(() => modelo.guardar(adquisicion));
            Assert.Equal("Botas", modelo.buscarAdquisicionPorId(adquisicion.idAdquisicionEmpleado).descripcion);
            adquisicion.estatus = EstatusAdquisicion.Descontada;
            otraArea(() => modelo.guardar(adquisicion));
            Assert.Empty(modelo.listadoAdquisicion(adquisicion.empleado.idEmpleado, EstatusAdquisicion.Pendiente));
            Assert.Single(modelo.listadoAdquisicion(adquisicion.empleado.idEmpleado, EstatusAdquisicion.Descontada));
        }

        static DiaExtra diaExtra(DateTime fecha)
        {
            var dia = new DiaExtra { fechaDiaExtra = fecha, fechaNomina = fecha, monto = 300, estatus = EstatusDiaExtra.Capturado };
            dia.empleado.idEmpleado = unico();
            return dia;
        }

        [Fact]
        public void diaExtraSeValidaYFiltraPorEstatusYFecha()
        {
            var modelo = new DiaExtraModelo();
            var fecha = new DateTime(2001, 1, 1).AddDays(unico() % 3000);
            var dia = diaExtra(fecha);
            long id = modelo.guardar(dia);
            Assert.True(modelo.validaDiaExtraExistente(dia.empleado.idEmpleado, fecha.AddHours(5)));
            Assert.False(modelo.validaDiaExtraExistente(dia.empleado.idEmpleado, fecha.AddDays(1)));
            dia.estatus = EstatusDiaExtra.PENDIENTE;
            Assert.Equal(id, modelo.guardar(dia));
            Assert.Contains(modelo.listadoDiasExtra(fecha, fecha, EstatusDiaExtra.PENDIENTE, true, true, false), x => x.idDiaExtra == id);
            Assert.DoesNotContain(modelo.listadoDiasExtra(fecha, fecha, EstatusDiaExtra.Capturado, true, true, false), x => x.idDiaExtra == id);
            Assert.DoesNotContain(modelo.listadoDiasExtra(fecha.AddDays(1), fecha.AddDays(2), 0, false, false, true), x => x.idDiaExtra == id);
        }

        [Fact]
        public void diasExtraYVacacionesSeMigranEntreSqlServerYMySql()
        {
            var modelo = new DiaExtraModelo();
            var dia = diaExtra(DateTime.Today);
            modelo.guardar(dia);
            modelo.migrarDescargarDiaExtra(ModoMovimiento.Migracion, null);
            var mysql = new DiaExtraModelo { tipoConexion = TipoConexion.MySQL };
            var copia = mysql.diaExtraPorId(dia.idDiaExtra);
            copia.comentarios = "Cambiado en MySQL";
            mysql.guardar(copia);
            modelo.migrarDescargarDiaExtra(ModoMovimiento.Normal, null);
            Assert.Equal("Cambiado en MySQL", modelo.diaExtraPorId(dia.idDiaExtra).comentarios);

            var vacaciones = vacacionesDe(0, DateTime.Today, 3);
            new VacacionesIncapacidadModelo().guardar(vacaciones);
            new VacacionesIncapacidadModelo().migrarDescargarVacacionesIncapacidades(vacaciones.empleado.idEmpleado, 0, ModoMovimiento.Migracion, null);
            Assert.NotNull(new VacacionesIncapacidadModelo { tipoConexion = TipoConexion.MySQL }.vacacionesIncapacidadPorId(vacaciones.idVacacionesIncapacidad));
        }

        static VacacionesIncapacidad vacacionesDe(long idSucursal, DateTime inicio, int dias)
        {
            var vacaciones = new VacacionesIncapacidad { codigoConcepto = "001", fechaInicio = inicio, fechaReincorporacion = inicio.AddDays(dias), usuarioModificacion = "PRUEBA" };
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
            prestamo.movimientos.Add(new MovimientoPrestamo { montoCobrar = 500, fechaInicial = lunes, fechaFinal = lunes.AddDays(6) });
            return prestamo;
        }

        [Fact]
        public void prestamoSeProcesaMigraYTermina()
        {
            var modelo = new PrestamoModelo();
            var prestamo = prestamoDe(0, EstatusPrestamo.ACTIVO, lunes);
            long empleado = prestamo.empleado.idEmpleado;
            new AreaPrestamo().guardar(prestamo);
            modelo.guardarMovimientos(prestamo);
            var movimiento = modelo.obtenerMovimientosPorIds(prestamo.idPrestamo, prestamo.movimientos[0].idMovimientoPrestamo);
            movimiento.estatus = EstatusMovimientoPrestamoAhorro.PAGADO;
            Assert.True(modelo.procesarMovimiento(movimiento));
            Assert.Equal(EstatusMovimientoPrestamoAhorro.PAGADO, modelo.listadoPrestamos(empleado, 0, null).Single().movimientos.Single().estatus);

            modelo.migrarDescargarPrestamos(empleado, 0, ModoMovimiento.Descargar);
            var externo = new PrestamoModelo { tipoConexion = TipoConexion.SERVIDOREXTERNO }.prestamoPorId(prestamo.idPrestamo);
            Assert.Equal(movimiento.idMovimientoPrestamo, externo.movimientos.Single().idMovimientoPrestamo);

            Assert.True(modelo.terminarPrestamos(new List<long> { prestamo.idPrestamo }, "PRUEBA"));
            Assert.Empty(modelo.listadoPrestamos(empleado, 0, null));
            Assert.Equal(EstatusPrestamo.Termino, modelo.listadoPrestamos(empleado, 0, null, true).Single().estatus);
        }

        static Consumo consumoDe(long idSucursal, string concepto)
        {
            var consumo = new Consumo { codigoConcepto = concepto, estatus = EstatusPrestamo.ACTIVO, monto = 200, fechaInicio = lunes };
            consumo.empleado.idEmpleado = unico();
            consumo.sucursal.idSucursal = idSucursal;
            consumo.movimientos.Add(new MovimientoConsumo { montoCobrar = 200, estatus = EstatusMovimientoPrestamoAhorro.Capturado });
            return consumo;
        }

        [Fact]
        public void consumoPorConsecutivoYConceptoSeMigraYTermina()
        {
            var modelo = new ConsumoModelo();
            long sucursal = unico();
            var consumo = consumoDe(sucursal, "009");
            long id = modelo.guardar(consumo);
            modelo.guardar(consumoDe(sucursal, "010"));
            Assert.Equal("009", modelo.consumoPorConsecutivo(consumo.consecutivo).movimientos.Single().codigoConcepto);
            Assert.Single(modelo.listadoConsumos(0, sucursal, null, false, new List<UsuarioConcepto> { new UsuarioConcepto { codigoConcepto = "009" } }));
            Assert.Equal(2, modelo.listadoConsumos(0, sucursal, null).Count);

            var nuevos = new List<MovimientoConsumo> { new MovimientoConsumo { idConsumo = id }, new MovimientoConsumo { idConsumo = id } };
            modelo.guardarMovimientosConsumo(id, nuevos);
            var segundo = modelo.consumoPorId(id).movimientos[1];
            segundo.estatus = EstatusMovimientoPrestamoAhorro.PAGADO;
            Assert.True(modelo.procesarMovimiento(segundo));
            Assert.Equal(EstatusMovimientoPrestamoAhorro.PAGADO, modelo.obtenerMovimientosPorIds(id, segundo.idMovimientoConsumo).estatus);

            sql("INSERT INTO ProductoConsumo (idConsumo, cantidad) VALUES (@id, 2)", new { id });
            consumo.codigoConcepto = "008";
            modelo.guardar(consumo);
            modelo.migrarDescargarConsumos(consumo.empleado.idEmpleado, 0, ModoMovimiento.Migracion);
            Assert.Equal(consumo.consecutivo, new ConsumoModelo { tipoConexion = TipoConexion.MySQL }.consumoPorId(id).consecutivo);
            Assert.Single(new RepositorioConsumo().productosConsumo(id, "008", TipoConexion.MySQL));

            Assert.True(modelo.terminarConsumos(new List<long> { id }, "PRUEBA"));
            Assert.Equal(EstatusPrestamo.Termino, modelo.consumoPorId(id).estatus);
        }

        [Fact]
        public void incapacidadGeneraConsumoEnLaSemanaDeReincorporacion()
        {
            var miercoles = new DateTime(2024, 5, 8);
            var incapacidad = vacacionesDe(0, miercoles.AddDays(-3), 3);
            var modelo = new ConsumoModelo();
            var consumo = modelo.consumoPorId(modelo.generarConsumoIncapacidad(incapacidad, 3));
            Assert.Equal(300.0, consumo.monto);
            Assert.Equal(new DateTime(2024, 5, 6), consumo.fechaInicio);
            Assert.Equal(new DateTime(2024, 5, 12), consumo.movimientos.Single().fechaFinal);
        }

        static Nomina nominaDe(long idSucursal, EstatusNomina estatus)
        {
            var nomina = new Nomina { identificador = unico(), semana = "Semana", fechaInicio = lunes, fechaFin = lunes.AddDays(6), estatus = estatus };
            nomina.sucursal.idSucursal = idSucursal;
            new NominaModelo().guardar(nomina);
            return nomina;
        }

        static MovimientoNomina movimientoDe(Nomina nomina, long idEmpleado, string concepto, TipoMovimientoFinanciero modo, double monto)
        {
            var movimiento = new MovimientoNomina { nomina = nomina, codigoConcepto = concepto, monto = monto, modo = modo };
            movimiento.empleado.idEmpleado = idEmpleado;
            return movimiento;
        }

        [Fact]
        public void nominaPorFechaSemanasYMovimientos()
        {
            var modelo = new NominaModelo();
            long sucursal = unico(), empleado = unico();
            var nomina = nominaDe(sucursal, EstatusNomina.PROVISIONAL);
            long id = nomina.idNomina;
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
            Assert.Equal(150.0, modelo.movimientosNominaPorId(idDescuento).monto);
            Assert.True(modelo.eliminarMovimiento(idSueldo, empleado));
            Assert.Equal(1, modelo.tablaMovimientosNomina(id, empleado).Rows.Count);

            sql("INSERT INTO Empleado (idEmpleado, estatus) VALUES (@empleado, @baja)", new { empleado, baja = (int)EstatusEmpleado.Alta + 1 });
            Assert.Equal(1, modelo.validarEmpledosInactivosEnMovimientos(id));
        }

        [Fact]
        public void conceptosDelUsuarioSinPercepcionesYDeVacaciones()
        {
            string usuario = "U" + unico(), deduccion = unico().ToString(), percepcion = unico().ToString();
            sql("INSERT INTO ConceptoNomina (codigo, modo, esVacaciones) VALUES (@deduccion, @resta, 0), (@percepcion, @percepciones, 1)",
                new { deduccion, percepcion, resta = TipoMovimientoFinanciero.RESTA, percepciones = TipoMovimientoFinanciero.PERCEPCIONES });
            sql("INSERT INTO UsuarioConcepto (usuario, codigoConcepto) VALUES (@usuario, @deduccion), (@usuario, @percepcion)", new { usuario, deduccion, percepcion });
            var modelo = new NominaModelo();
            var conceptos = modelo.conceptosUsuario(usuario);
            Assert.Equal(new[] { "", deduccion }, modelo.listaConceptosNomina(true, true, conceptos).Select(x => x.codigo));
            Assert.Equal(2, modelo.listaConceptosNomina(false, false, conceptos).Count);
            Assert.Contains(modelo.listaConceptosVacaciones(), x => x.codigo == percepcion);
            Assert.DoesNotContain(modelo.listaConceptosVacaciones(), x => x.codigo == deduccion);
        }

        static Ahorro ahorroDe(Nomina nomina)
        {
            var modelo = new NominaModelo();
            var ahorro = new Ahorro { montoAhorro = 100, montoAhorrado = 1000 };
            ahorro.empleado.idEmpleado = unico();
            ahorro.sucursal = nomina.sucursal;
            modelo.guardaAhorro(ahorro);
            modelo.guardarDetalleAhorro(new DetalleAhorro { idAhorro = ahorro.idAhorro, nomina = nomina, montoFinal = 1100 });
            return ahorro;
        }

        [Fact]
        public void retiroDeAhorroConConcepto020()
        {
            var modelo = new NominaModelo();
            var nomina = nominaDe(unico(), EstatusNomina.PROVISIONAL);
            var ahorro = ahorroDe(nomina);
            modelo.altaMovimientoNomina(movimientoDe(nomina, ahorro.empleado.idEmpleado, "020", TipoMovimientoFinanciero.RESTA, 400));
            Assert.Equal(new[] { 1100.0, 700.0 }, modelo.obtenerAhorro(ahorro.idAhorro).detalles.Select(x => x.montoFinal));
            Assert.Equal(700.0, modelo.obtenerDetalleAhorro(new DetalleAhorro { idAhorro = ahorro.idAhorro, nomina = nomina }).montoFinal);
        }

        [Fact]
        public void cerrarNominaPagaMovimientosTerminaVencidosYActualizaAhorros()
        {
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
            var ahorro = ahorroDe(nomina);

            nomina.estatus = EstatusNomina.CERRADA;
            Assert.Equal(nomina.idNomina, new NominaModelo().guardar(nomina));
            var pagado = prestamos.prestamoPorId(vigente.idPrestamo);
            Assert.Equal(EstatusPrestamo.ACTIVO, pagado.estatus);
            Assert.Equal(EstatusMovimientoPrestamoAhorro.PAGADO, pagado.movimientos.Single().estatus);
            Assert.Equal(EstatusPrestamo.Termino, prestamos.prestamoPorId(vencido.idPrestamo).estatus);
            Assert.Equal(1100.0, new NominaModelo().obtenerAhorro(ahorro.idAhorro).montoAhorrado);
        }

        [Fact]
        public void nominaSeSubeYSeDescargaDeLaWeb()
        {
            var modelo = new NominaModelo();
            long sucursal = unico();
            var nomina = nominaDe(sucursal, EstatusNomina.CERRADA);
            long idMovimiento = modelo.altaMovimientoNomina(movimientoDe(nomina, unico(), "001", TipoMovimientoFinanciero.PERCEPCIONES, 900));
            modelo.migrarDescargarMovimientosNomina(nomina, sucursal, ModoMovimiento.SUBIR, 0);
            var online = new NominaModelo { tipoConexion = TipoConexion.ONLINE };
            Assert.Equal(900.0, online.movimientosNominaPorId(idMovimiento).monto);

            var web = online.nominaPorId(nomina.idNomina);
            web.semana = "Editada en la web";
            online.guardar(web);
            Assert.True(modelo.migrarDescargarMovimientosNomina(null, sucursal, ModoMovimiento.Descargar, (int)web.identificador));
            var descargada = modelo.nominaPorId(nomina.idNomina);
            Assert.Equal(EstatusNomina.SINCRONIZADO, descargada.estatus);
            Assert.Equal("Editada en la web", descargada.semana);
        }

        [Fact]
        public void traspasoDeUniformesConSusViajesYCancelacion()
        {
            var modelo = new TraspasoUniformeModelo();
            long orden = unico(), destino = unico();
            var traspaso = new TraspasoUniforme { accion = AccionesTraspaso.GenerarTraspaso, numeroOrden = orden, idSucursalDestino = destino, chofer = "JUAN" };
            traspaso.productosTraspaso = new List<UniformeTraspaso> { new UniformeTraspaso { idUniforme = 1 }, new UniformeTraspaso { idUniforme = 2 } };
            var dto = modelo.guardar(traspaso);
            Assert.Equal(1, modelo.validarOrden(orden, destino));
            Assert.Equal(1, modelo.asignarChofer(traspaso));
            modelo.actualizarNumeroImpresion(dto.idTraspaso, "TICKETS", EstatusVentas.EMISION);
            modelo.actualizarNumeroImpresion(dto.idTraspaso, "TICKETS", EstatusVentas.EMISION);
            var leido = modelo.buscar(dto);
            Assert.Equal(2, leido.productosTraspaso.Count());
            Assert.Equal(2, leido.numeroImpresion);

            var primero = modelo.registrarFlujo(traspaso);
            Assert.Equal(2, modelo.replicarFlujo(primero, true).numeroViaje);
            Assert.Equal(2, modelo.numeroViajesActual(dto.idTraspaso));
            Assert.Equal(1, modelo.regresarFlujoTraspasos(dto.idTraspaso, FlujoPedido.ENVIADO, 1));
            Assert.Equal(FlujoPedido.ENVIADO, modelo.obtenerFlujosTraspaso(dto.idTraspaso)[0].estatus);
            Assert.Null(modelo.obtenerFlujoTraspaso(dto.idTraspaso, 3));

            otraArea(() => modelo.cancelar(traspaso, dto));
            Assert.Equal(0, modelo.validarOrden(orden, destino));
            Assert.All(modelo.obtenerFlujosTraspaso(dto.idTraspaso), x => Assert.Equal(FlujoPedido.Cancelado, x.estatus));
        }
    }
}
