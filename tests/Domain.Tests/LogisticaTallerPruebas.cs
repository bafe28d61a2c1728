using System;
using System.Collections.Generic;
using System.Linq;
using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Repositories;
using Domain.Models;
using MySqlConnector;
using Xunit;

namespace Domain.Tests
{
    public class LogisticaTallerPruebas
    {
        static LogisticaTallerPruebas()
        {
            BaseDatos.preparar(TipoConexion.CLOUD);
        }

        static string codigo()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        static long sql(string comando, object parametros = null, TipoConexion tipoConexion = TipoConexion.LOCAL)
        {
            using (var db = new MySqlConnection(RepositorioBase.cadenaConexion(tipoConexion)))
                return Dapper.SqlMapper.ExecuteScalar<long>(db, comando + "; SELECT LAST_INSERT_ID();", parametros);
        }

        static Refaccion nuevaRefaccion(bool activo = true)
        {
            var refaccion = new Refaccion { codigo = codigo(), descripcion = "Balata", activo = activo };
            refaccion.categoriaRefaccion.idCategoriaRefaccion = sql("INSERT INTO CategoriaRefaccion (descripcion) VALUES ('Frenos')");
            new RefaccionModelo().guardar(refaccion);
            return refaccion;
        }

        [Fact]
        public void camionAltaEdicionCatalogoYCombo()
        {
            var modelo = new CamionModelo();
            var camion = new Camion { codigoInterno = codigo(), descripcion = "Torton", placas = "ABC1", activo = true };
            var inactivo = new Camion { codigoInterno = codigo(), descripcion = "Viejo", activo = false };
            long id = modelo.guardar(camion);
            modelo.guardar(inactivo);
            Assert.True(id > 0);
            Assert.True(modelo.buscarCamionPorCodigo(camion.codigoInterno));
            Assert.False(modelo.buscarCamionPorCodigo(codigo()));

            camion.descripcion = "Rabón";
            camion.movimientoSucursal = new MovimientoSucursal();
            Assert.Equal(id, modelo.guardar(camion));
            Assert.Equal("Rabón", modelo.camionPorId(id).descripcion);
            Assert.Contains(modelo.catalogo(), c => c.idCamion == inactivo.idCamion);

            var combo = modelo.catalogo(true).ToList();
            Assert.Equal("SELECCIONE", combo[0].descripcion);
            Assert.Contains(combo, c => c.idCamion == id);
            Assert.DoesNotContain(combo, c => c.idCamion == inactivo.idCamion);
        }

        [Fact]
        public void camionSeCopiaALaWebConSusParametros()
        {
            var camion = new Camion { codigoInterno = codigo(), descripcion = "Web", activo = true };
            var parametros = new[] { Parametros.AFECTAR_INTERNET, Parametros.AFECTAR_INTERNET_CAMIONES };
            UsuarioLoginCache.parametrosActivos.AddRange(parametros);
            try
            {
                long id = new CamionModelo().guardar(camion);
                camion.descripcion = "Web editado";
                camion.movimientoSucursal = new MovimientoSucursal();
                new CamionModelo().guardar(camion);
                var web = new CamionModelo { tipoConexion = TipoConexion.CLOUD }.camionPorId(id);
                Assert.Equal(camion.codigoInterno, web.codigoInterno);
                Assert.Equal("Web editado", web.descripcion);
            }
            finally
            {
                foreach (var parametro in parametros)
                    UsuarioLoginCache.parametrosActivos.Remove(parametro);
            }
            var sinCopia = new Camion { codigoInterno = codigo() };
            new CamionModelo().guardar(sinCopia);
            Assert.Null(new CamionModelo { tipoConexion = TipoConexion.CLOUD }.camionPorId(sinCopia.idCamion));
        }

        [Fact]
        public void refaccionesYServiciosDeUnCamionConCantidades()
        {
            var modelo = new CamionModelo();
            var camion = new Camion { codigoInterno = codigo() };
            modelo.guardar(camion);
            var refaccion = nuevaRefaccion();
            var camionRefaccion = new CamionRefaccion { idCamion = camion.idCamion, idRefaccion = refaccion.idRefaccion, cantidad = 2 };
            Assert.False(modelo.existeCamionRefaccion(camionRefaccion));
            Assert.Equal(1, modelo.guardarRefaccionCamion(camionRefaccion));
            Assert.True(modelo.existeCamionRefaccion(camionRefaccion));
            camionRefaccion.cantidad = 5;
            Assert.Equal(1, modelo.actualizarCantidadCamionRefaccion(camionRefaccion));
            var refacciones = modelo.refaccionesCamion(camion.idCamion);
            Assert.Equal(5, Assert.Single(refacciones).cantidad);
            Assert.Equal(refaccion.codigo, refacciones[0].codigo);
            Assert.Equal(1, modelo.eliminarCamionRefaccion(camionRefaccion));
            Assert.Empty(modelo.refaccionesCamion(camion.idCamion));

            var servicio = new CamionServicio { idCamion = camion.idCamion, fecha = DateTime.Today, descripcion = "Afinación", costo = 100 };
            long idServicio = modelo.guardarServicioCamion(servicio);
            servicio.costo = 150;
            Assert.Equal(idServicio, modelo.guardarServicioCamion(servicio));
            Assert.Equal(150, modelo.obtenerServicioCamion(idServicio).costo);
            Assert.Equal(idServicio, Assert.Single(modelo.serviciosCamion(camion.idCamion)).idServicioCamion);

            var refacciones2 = new RefaccionModelo();
            var refaccionServicio = new RefaccionServicio { idServicioCamion = idServicio, idRefaccion = refaccion.idRefaccion, cantidad = 1 };
            Assert.False(refacciones2.validarRefaccionServicio(refaccionServicio));
            Assert.True(refacciones2.guardarRefaccionServicio(refaccionServicio) > 0);
            Assert.True(refacciones2.validarRefaccionServicio(refaccionServicio));
            refaccionServicio.cantidad = 4;
            Assert.Equal(1, refacciones2.actualizarCantidadServicioRefaccion(refaccionServicio));
            var deServicio = Assert.Single(refacciones2.refaccionesServicio(idServicio));
            Assert.Equal(4, deServicio.cantidad);
            Assert.Equal("Balata", deServicio.descripcion);
            Assert.Equal(1, refacciones2.eliminarServicioRefaccion(refaccionServicio));
            Assert.Empty(refacciones2.refaccionesServicio(idServicio));
        }

        [Fact]
        public void refaccionCodigoRepetidoCategoriasYCombo()
        {
            var modelo = new RefaccionModelo();
            var refaccion = nuevaRefaccion();
            var inactiva = nuevaRefaccion(false);
            Assert.False(modelo.validarCodigoExistente(refaccion.codigo, refaccion.idRefaccion));
            Assert.True(modelo.validarCodigoExistente(refaccion.codigo, 0));

            refaccion.descripcion = "Balata trasera";
            Assert.Equal(refaccion.idRefaccion, modelo.guardar(refaccion));
            var leida = modelo.refaccionPorId(refaccion.idRefaccion);
            Assert.Equal("Balata trasera", leida.descripcion);
            Assert.Equal(refaccion.categoriaRefaccion.idCategoriaRefaccion, leida.categoriaRefaccion.idCategoriaRefaccion);
            Assert.Contains(modelo.categoriaRefaccion(), c => c.idCategoriaRefaccion == leida.categoriaRefaccion.idCategoriaRefaccion && c.descripcion == "Frenos");
            Assert.Contains(modelo.catalogo(), r => r.idRefaccion == inactiva.idRefaccion);

            var combo = modelo.catalogo(true).ToList();
            Assert.Equal("SELECCIONE", combo[0].descripcion);
            Assert.Contains(combo, r => r.idRefaccion == refaccion.idRefaccion);
            Assert.DoesNotContain(combo, r => r.idRefaccion == inactiva.idRefaccion);
        }
    
        static Envio enviadoACobro(long idSucursalDestino)
        {
            var azar = new Random(Guid.NewGuid().GetHashCode());
            var remision = new Remision { idRemision = azar.Next(1000000, int.MaxValue), consecutivo = azar.Next(1000000, int.MaxValue), sucursal = new Sucursal { idSucursal = idSucursalDestino + 1 } };
            foreach (var modo in new[] { TipoConexion.LOCAL, TipoConexion.CLOUD })
                sql("INSERT INTO Remision (idRemision, consecutivo, idSucursal, fechaCreacion) VALUES (@idRemision, @consecutivo, @idSucursal, NOW())",
                    new { remision.idRemision, remision.consecutivo, remision.sucursal.idSucursal }, modo);
            var envio = new Envio
            {
                remision = remision, tipo = TipoEnvio.COBRO, estatus = FlujoPedido.ENVIADO, numeroViaje = 1, fechaCreacion = DateTime.Now,
                sucursalDestino = new Sucursal { idSucursal = idSucursalDestino },
                productosEnvio = new List<ProductoEnvio> { new ProductoEnvio { codigoInterno = "P1", cantidadEnviar = 3 } }
            };
            using (var modelo = new EnvioModelo())
                Assert.True(modelo.enviarParaCobro(envio) == envio.idEnvio && envio.idEnvio > 0);
            return envio;
        }

        [Fact]
        public void envioACobroSeCopiaALaWebSeConsultaYSeCobra()
        {
            long destino = new Random(Guid.NewGuid().GetHashCode()).Next(1000, int.MaxValue);
            var envio = enviadoACobro(destino);
            var local = new EnvioModelo();
            var web = new EnvioModelo(TipoConexion.CLOUD);
            Assert.Equal(FlujoPedido.ENVIADO, web.obtenerEstatusEnvio(envio.idEnvio));
            Assert.Equal(3, sql("SELECT SUM(cantidadEnviar) FROM ProductoEnvio WHERE idEnvio = @idEnvio", new { envio.idEnvio }, TipoConexion.CLOUD));

            var dto = new EnvioDTO { idRemision = envio.remision.idRemision, consecutivo = envio.remision.consecutivo, idSucursalOrigen = destino + 1 };
            var existente = Assert.Single(local.buscarEnvioExistente(dto));
            Assert.Equal(TipoEnvio.COBRO, existente.tipo);
            Assert.Equal(destino.ToString(), existente.idSucursalPago);
            dto.tipo = TipoEnvio.NORMAL;
            Assert.Empty(local.buscarEnvioExistente(dto));
            Assert.Equal(envio.idEnvio, (long)local.buscarEnviosCobro(destino, DateTime.Today, DateTime.Today).Rows[0]["idEnvio"]);
            Assert.Equal(envio.idEnvio, Assert.Single(local.pedidosRecibidos(destino, DateTime.Today, DateTime.Today)).idEnvio);
            Assert.Equal(envio.idEnvio, Assert.Single(local.pedidosEnviados(destino + 1, DateTime.Today, DateTime.Today, false, envio.remision.consecutivo)).idEnvio);
            Assert.Equal(envio.remision.consecutivo, local.buscarRemisionEnvio(new RemisionDTO { idRemision = envio.remision.idRemision }).consecutivo);

            envio.usuarioPago = "COBRADOR";
            envio.estatus = FlujoPedido.PorFacturar;
            Assert.True(local.cambiarEstatusPago(envio));
            Assert.Equal(FlujoPedido.PorFacturar, web.obtenerEstatusEnvio(envio.idEnvio));
            Assert.False(new EnvioModelo().cambiarEstatusPorEliminarEnvioCobro(envio, destino + 5, 1));
            Assert.True(new EnvioModelo().cambiarEstatusPorEliminarEnvioCobro(envio, destino, 1));
            Assert.Empty(web.pedidosEnviados(destino + 1, DateTime.Today, DateTime.Today));
            Assert.Single(web.pedidosEnviados(destino + 1, DateTime.Today, DateTime.Today, true));
        }

        [Fact]
        public void envioRecorreSusEstatusYRegresaEnElFlujo()
        {
            var envio = enviadoACobro(1);
            var modelo = new EnvioModelo();
            var pasos = new List<(Action<Envio> cambio, FlujoPedido estatus)>
            {
                (modelo.cambiarEstatusCargado, FlujoPedido.CARGADO), (modelo.cambiarEstatusProceso, FlujoPedido.EN_PROCESO),
                (modelo.cambiarEstatusBloqueo, FlujoPedido.BLOQUEADO), (modelo.cambiarEstatusEnRuta, FlujoPedido.EN_RUTA),
                (modelo.cambiarEstatusEntregado, FlujoPedido.ENTREGADO)
            };
            foreach (var paso in pasos)
            {
                paso.cambio(envio);
                Assert.Equal(paso.estatus, modelo.obtenerEstatusEnvio(envio.idEnvio));
            }
            envio.estatus = FlujoPedido.NO_ENTREGADO;
            modelo.cambiarEstatusEntregado(envio);
            Assert.Equal(FlujoPedido.NO_ENTREGADO, modelo.obtenerEstatusEnvio(envio.idEnvio));
            Assert.Equal(0, modelo.cambiarEstatusImpreso(envio));

            Assert.Equal(1, modelo.regresarFlujoRemisiones(envio.idEnvio, FlujoPedido.ENVIADO));
            Assert.Equal(FlujoPedido.ENVIADO, modelo.obtenerEstatusEnvio(envio.idEnvio));
        }

        [Fact]
        public void viajesImpresionesYEliminacionDelEnvio()
        {
            var envio = enviadoACobro(1);
            var modelo = new EnvioModelo();
            long idRemision = envio.remision.idRemision;
            Assert.Equal(1, modelo.numeroViajesActual(idRemision));
            Assert.Equal(1, modelo.replicarEnvioViaje(envio.idEnvio, idRemision, 2, true));
            Assert.Equal(2, modelo.numeroViajesActual(idRemision));
            Assert.Equal(0, modelo.replicarEnvioViaje(envio.idEnvio, idRemision + 1, 3, false));

            Assert.Equal(1, modelo.actualizarNumeroImpresionEnvioRemision(envio.idEnvio, idRemision));
            Assert.Equal(1, modelo.actualizarNumeroImpresionEnvioRemision(envio.idEnvio, idRemision));
            Assert.Equal(2, sql("SELECT numeroImpresion FROM Envio WHERE idEnvio = @idEnvio", new { envio.idEnvio }));

            Assert.Equal(2, modelo.eliminarEnvioExistente(idRemision, TipoEnvio.COBRO));
            Assert.Equal(0, modelo.numeroViajesActual(idRemision));
        }

        [Fact]
        public void envioFaltanteSeValidaEnLaWeb()
        {
            var envio = enviadoACobro(1);
            new EnvioModelo().eliminarEnvioExistente(envio.remision.idRemision, TipoEnvio.COBRO);
            var modelo = new EnvioModelo(TipoConexion.CLOUD);
            modelo.eliminarEnvioExistente(envio.remision.idRemision, TipoEnvio.COBRO);
            Assert.Equal(envio.idEnvio, modelo.insertarEnvioValidacion(envio, true, false, TipoConexion.CLOUD));
            Assert.Equal(0, sql("SELECT COUNT(*) FROM ProductoEnvio WHERE idEnvio = @idEnvio", new { envio.idEnvio }, TipoConexion.CLOUD));
            modelo.insertarEnvioValidacion(envio, false, true, TipoConexion.CLOUD);
            Assert.Equal(1, sql("SELECT COUNT(*) FROM ProductoEnvio WHERE idEnvio = @idEnvio", new { envio.idEnvio }, TipoConexion.CLOUD));
            Assert.Equal(FlujoPedido.ENVIADO, modelo.obtenerEstatusEnvio(envio.idEnvio));
        }
    
        [Fact]
        public void encuestaDeUnElementoSeGuardaValidaYReporta()
        {
            var modelo = new EncuestaModelo();
            string codigoElemento = codigo();
            long idElemento = sql("SELECT COALESCE(MAX(idElemento), 0) + 1 FROM EncuestaElemento");
            long idPregunta = sql("INSERT INTO PreguntaEncuesta (tipoEncuesta, pregunta) VALUES (2, '¿Quedó reparado?')");
            Assert.Null(modelo.listaPreguntas(TipoEncuesta.OrdenTaller, idElemento).Single(p => p.idPreguntaEncuesta == idPregunta).respuesta);
            Assert.Equal(0, modelo.validarEncuesta(codigoElemento, (int)TipoEncuesta.OrdenTaller));

            var encuesta = new EncuestaElemento { tipoEncuesta = TipoEncuesta.OrdenTaller, idElemento = idElemento, codigoElemento = codigoElemento };
            encuesta.respuestas.Add(new RespuestaEncuesta { idPreguntaEncuesta = idPregunta, respuesta = "Sí" });
            Assert.True(modelo.guardarPreguntaEncuesta(encuesta, "ENCUESTADOR"));
            Assert.Equal(1, modelo.validarEncuesta(codigoElemento, (int)TipoEncuesta.OrdenTaller));
            Assert.Equal(0, modelo.validarEncuesta(codigoElemento, (int)TipoEncuesta.Remision));
            Assert.Equal("Sí", modelo.listaPreguntas(TipoEncuesta.OrdenTaller, idElemento).Single(p => p.idPreguntaEncuesta == idPregunta).respuesta);

            var guardada = modelo.obtenerEncuestaElemento(TipoEncuesta.OrdenTaller, idElemento);
            Assert.Equal("ENCUESTADOR", guardada.usuario);
            Assert.Equal("¿Quedó reparado?", Assert.Single(guardada.respuestas).pregunta);
            var reporte = modelo.reporteEncuesta(DateTime.Today, DateTime.Today, TipoEncuesta.OrdenTaller).Rows.Cast<System.Data.DataRow>();
            Assert.Equal("Sí", reporte.Single(r => (string)r["codigoElemento"] == codigoElemento)["respuesta"]);
        }

        [Fact]
        public void codigoQrSeGeneraValidaUnaVezYSeOmite()
        {
            var modelo = new AccesoQrModelo();
            string vendedor = codigo();
            long idSucursal = new Random(Guid.NewGuid().GetHashCode()).Next(1000, int.MaxValue);
            Remision remision(int viaje) => new Remision { idRemision = idSucursal, consecutivo = 7, usuarioCreacion = vendedor,
                sucursal = new Sucursal { idSucursal = idSucursal }, flujo = new FlujoRemision { numeroViaje = viaje } };
            modelo.guardar(remision(1));
            Assert.Equal(1, modelo.cuantosCodigosPendientes(vendedor, idSucursal, "REMISION"));
            Assert.Equal(0, modelo.cuantosCodigosPendientes(vendedor, idSucursal, "TRASPASO"));

            Assert.Equal(1, modelo.guardarCodigo(idSucursal, 1, "CHECADOR"));
            Assert.Equal(0, modelo.guardarCodigo(idSucursal, 1, "CHECADOR"));
            var acceso = Assert.Single(modelo.listadoNotificaciones(vendedor, idSucursal, new List<string> { "REMISION" }));
            Assert.Equal(EstatusQr.Generado, acceso.estatus);
            Assert.Empty(modelo.listadoNotificaciones(vendedor, idSucursal, new List<string> { "TRASPASO" }));

            acceso.usuarioModificacion = "PORTERO";
            Assert.Equal(EstatusQr.Validado, modelo.validacion(acceso).estatus);
            Assert.Null(modelo.validacion(acceso));
            Assert.Equal(0, modelo.cuantosCodigosPendientes(vendedor, idSucursal, "REMISION"));

            modelo.guardar(remision(2));
            long idAccesoQr = modelo.listadoNotificaciones(vendedor, idSucursal, new List<string> { "REMISION" }).Single().idAccesoQr;
            Assert.Equal(0, modelo.omitirCodigo(idAccesoQr, "PORTERO", "TRASPASO"));
            Assert.Equal(1, modelo.omitirCodigo(idAccesoQr, "PORTERO", "REMISION"));
            Assert.Equal(0, modelo.cuantosCodigosPendientes(vendedor, idSucursal, "REMISION"));
        }
    
        static OrdenTaller nuevaOrden(bool esRapido = false)
        {
            var orden = new OrdenTaller { descripcion = codigo(), fecha = DateTime.Now, esRapido = esRapido };
            orden.idOrdenTaller = new OrdenTallerModelo().guardar(orden);
            return orden;
        }

        [Fact]
        public void ordenTallerAvanzaPorSusEtapasYMueveElTaller()
        {
            var modelo = new OrdenTallerModelo();
            var orden = nuevaOrden();
            long movimientos() => sql("SELECT COUNT(*) FROM MovimientoTaller WHERE origen = 'EN_TALLER' AND idOrdenTaller = @idOrdenTaller", orden);

            var revision = new OrdenTallerRevision { idOrdenTaller = orden.idOrdenTaller, comentarios = "Falla de motor", fecha = DateTime.Now };
            revision.idOrdenTallerRevision = modelo.guardarTallerRevision(revision);
            revision.comentarios = "Falla de bomba";
            Assert.Equal(revision.idOrdenTallerRevision, modelo.guardarTallerRevision(revision));
            Assert.Equal("Falla de bomba", modelo.obtenerTallerRevision(orden.idOrdenTaller).comentarios);

            var enTaller = new OrdenTallerEnTaller { idOrdenTaller = orden.idOrdenTaller, usuario = "MECANICO" };
            enTaller.idOrdenTallerEnTaller = modelo.guardarTallerEnTaller(enTaller, orden);
            Assert.Equal(1, movimientos());
            Assert.Equal("MECANICO", modelo.obtenerTallerEnTaller(orden.idOrdenTaller).usuario);
            enTaller.idOrdenTallerEnTaller = long.MaxValue;
            Assert.Equal(0, modelo.guardarTallerEnTaller(enTaller, orden));
            Assert.Equal(1, movimientos());

            Assert.True(modelo.guardarTallerFinalizado(new OrdenTallerFinalizado { idOrdenTaller = orden.idOrdenTaller, comentarios = "Listo" }) > 0);
            Assert.Equal("Listo", modelo.obtenerTallerFinalizado(orden.idOrdenTaller).comentarios);
            Assert.True(modelo.guardarTallerEntregado(new OrdenTallerEntregado { idOrdenTaller = orden.idOrdenTaller, usuario = "CLIENTE" }) > 0);
            Assert.Equal("CLIENTE", modelo.obtenerTallerEntregado(orden.idOrdenTaller).usuario);

            Assert.Equal(1, modelo.avanzarFlujo(new FlujoOrdenTaller { idOrdenTaller = orden.idOrdenTaller, estatus = EstatusOrdenTaller.Entregada }));
            Assert.Equal(EstatusOrdenTaller.Entregada, modelo.obtenerFlujoOrdenTaller(orden.idOrdenTaller).estatus);
        }

        [Fact]
        public void listasDeOrdenesFiltranRapidosEntregadosYEstatus()
        {
            var modelo = new OrdenTallerModelo();
            var normal = nuevaOrden();
            var rapida = nuevaOrden(true);
            var entregada = nuevaOrden();
            entregada.estatus = EstatusOrdenTaller.Entregada;
            Assert.Equal(entregada.idOrdenTaller, modelo.guardar(entregada));

            var hoy = modelo.ordenes(0, DateTime.Today, DateTime.Today, false);
            Assert.Contains(hoy, o => o.idOrdenTaller == normal.idOrdenTaller);
            Assert.DoesNotContain(hoy, o => o.idOrdenTaller == rapida.idOrdenTaller);
            Assert.Contains(modelo.ordenes(0, DateTime.Today, DateTime.Today, false, true), o => o.idOrdenTaller == rapida.idOrdenTaller);
            var pendientes = modelo.ordenes(0, DateTime.Today.AddYears(-1), DateTime.Today.AddYears(-1), true);
            Assert.Contains(pendientes, o => o.idOrdenTaller == normal.idOrdenTaller);
            Assert.DoesNotContain(pendientes, o => o.idOrdenTaller == entregada.idOrdenTaller);
            Assert.Equal(normal.descripcion, Assert.Single(modelo.ordenes(normal.idOrdenTaller, DateTime.Today, DateTime.Today, false)).descripcion);

            var registradas = modelo.ordenesTaller(DateTime.Today, DateTime.Today, EstatusOrdenTaller.Registrada).Rows.Cast<System.Data.DataRow>();
            Assert.Contains(registradas, r => (long)r["idOrdenTaller"] == normal.idOrdenTaller);
            Assert.DoesNotContain(registradas, r => (long)r["idOrdenTaller"] == entregada.idOrdenTaller);
        }

        [Fact]
        public void fallasDelTallerSeGuardanBuscanYEliminan()
        {
            var modelo = new OrdenTallerModelo();
            var falla = new FallaGeneralTaller { codigo = codigo(), descripcion = "Frenos" };
            var otra = new FallaGeneralTaller { codigo = codigo(), descripcion = "Luces" };
            Assert.Equal(1, modelo.guardarFallaTaller(falla));
            Assert.Equal(1, modelo.guardarFallaTaller(otra));
            falla.descripcion = "Frenos traseros";
            Assert.Equal(1, modelo.guardarFallaTaller(falla));
            Assert.Equal("Frenos traseros", Assert.Single(modelo.fallasTaller(falla.codigo)).descripcion);
            Assert.Equal(2, modelo.fallasTaller(falla.codigo, otra.codigo).Count);
            Assert.Contains(modelo.fallasTaller(), f => f.codigo == otra.codigo);
            Assert.Equal(1, modelo.eliminarFallaTaller(modelo.fallaPorCodigo(falla.codigo)));
            Assert.Null(modelo.fallaPorCodigo(falla.codigo));
        }

        [Fact]
        public void reporteLogisticoSeAsignaAUnaOrden()
        {
            var modelo = new OrdenTallerModelo();
            var orden = nuevaOrden();
            var reporte = modelo.guardarReporteLogisticaTaller(new ReporteLogisticaTaller { fecha = DateTime.Now, chofer = "JUAN", idCamion = 3 });
            Assert.Equal("JUAN", modelo.obtenerReporteLogisticaTaller((int)reporte.idReporteLogisticaTaller).chofer);
            Assert.Empty(modelo.ordenesLogisticaTaller((int)orden.idOrdenTaller, DateTime.Today, DateTime.Today));
            Assert.Equal(1, modelo.asignarOrdenTaller(orden.idOrdenTaller, reporte));
            Assert.Equal(reporte.idReporteLogisticaTaller, Assert.Single(modelo.ordenesLogisticaTaller((int)orden.idOrdenTaller, DateTime.Today, DateTime.Today)).idReporteLogisticaTaller);
            Assert.Contains(modelo.ordenesLogisticaTaller(0, DateTime.Today, DateTime.Today), r => r.idReporteLogisticaTaller == reporte.idReporteLogisticaTaller);
            Assert.Contains(modelo.ordenesTaller(DateTime.Today, DateTime.Today, EstatusOrdenTaller.Registrada).Rows.Cast<System.Data.DataRow>(),
                r => (long)r["idOrdenTaller"] == orden.idOrdenTaller && (string)r["chofer"] == "JUAN");
        }

        [Fact]
        public void ajustesDelTallerRegistranOrdenSurtidaYUsoInterno()
        {
            var modelo = new AjustesTallerModelo();
            long idOrden = new Random(Guid.NewGuid().GetHashCode()).Next(1000, int.MaxValue);
            Assert.Equal(1, modelo.guardarMovimientosOrdenSurtida(new Orden { idOrden = idOrden, tipoOrden = TipoOrden.tipoWorkOrder }));
            Assert.Equal(1, sql("SELECT COUNT(*) FROM MovimientoTaller WHERE origen = 'ORDEN_SURTIDA' AND idElemento = @idOrden", new { idOrden }));
            Assert.Equal(1, modelo.guardarMovimientosEnTaller(new UsoInterno { tipo = TipoUsoInterno.SacarMaterialDelTaller }));
        }
    }
}
