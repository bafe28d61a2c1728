/*
 * Integration tests for remissions, rentals, liquidation payments, red folios, notifications and
 * cancellation requests, run against the local, INTERNET and remote connections. Helpers build a
 * remission of three units at 50, total 150, for branch 10001. Its product id, customer id and
 * quotation number all equal one random code, so stock and credit can be read back by that code.
 * Tests walk through whole lifecycles: quoting, generating, paying, cancelling, rehabilitating and
 * shipping in trips. They check stock through AlmacenPruebas.stock, customer credit through
 * CreditoModelo, and status through the models' own queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Cache;
using Common.Catalogs;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Repositories;
using Domain.Models;
using Xunit;

namespace Domain.Tests
{
    public class RemisionesPruebas
    {
        /// <summary>
        /// Prepares all three connections once. The ?? operators keep a user name or branch already
        /// set in the shared static cache.
        /// </summary>
        static RemisionesPruebas()
        {
            BaseDatos.preparar(TipoConexion.INTERNET, TipoConexion.Remota, TipoConexion.BaseDatosRemota);
            UsuarioLoginCache.username = UsuarioLoginCache.username ?? "PRUEBA";
            UsuarioLoginCache.sucursalActual = UsuarioLoginCache.sucursalActual ?? new Sucursal { idSucursal = 1 };
        }

        /// <summary>
        /// Returns int, unlike the long helper in the products tests, because the value is also
        /// used as a quotation number and a folio.
        /// </summary>
        static int codigoUnico()
        {
            return new Random(Guid.NewGuid().GetHashCode()).Next(1000000, int.MaxValue);
        }

        /// <summary>
        /// One code serves as quotation number, product id and customer id. stock(numeroCotizacion)
        /// therefore reads this remission's own product, and saldo reads its own customer. The
        /// header total of 150 equals the single line of 3 at 50.
        /// </summary>
        static Remision nueva(AccionesRemision accion, int codigo)
        {
            return new Remision
            {
                accion = accion, numeroCotizacion = codigo, comentarios = "Prueba " + codigo, cliente = new Cliente { idCliente = codigo },
                sucursal = new Sucursal { idSucursal = 10001 }, tipo = new CatalogoTipoRemision { idTipo = 1 }, estatus = EstatusVentas.EMISION, fechaCreacion = DateTime.Now, total = 150,
                productosRemision = new List<ProductoRemision> { new ProductoRemision { idProducto = codigo, codigoInterno = "P-" + codigo, descripcion = "Playera", cantidad = 3, precio = 50 } }
            };
        }

        /// <summary>
        /// guardar fills idRemision in the entity, and callers read it from the returned object.
        /// </summary>
        static Remision cotizacionLocal(RemisionModelo modelo)
        {
            var remision = nueva(AccionesRemision.COTIZA, codigoUnico());
            modelo.guardar(remision);
            return remision;
        }

        /// <summary>
        /// Tests pass true when reading a remission that was saved through the INTERNET connection.
        /// </summary>
        static Remision buscar(long idRemision, bool soloLectura = false)
        {
            return new RemisionModelo().buscar(new RemisionDTO { idRemision = idRemision, soloLectura = soloLectura });
        }

        /// <summary>
        /// After a credit remission of 150, the tests expect -150 here.
        /// </summary>
        static double saldo(Remision remision)
        {
            return new CreditoModelo().buscarSaldoCliente(remision.cliente.idCliente).creditoActual;
        }

        [Fact]
        public void cotizacionVigenteSeVuelveRemisionDelPresupuesto()
        {
            var modelo = new RemisionModelo();
            var remision = nueva(AccionesRemision.COTIZA, codigoUnico());
            // The customer is swapped for one saved with a person, so the name can be compared
            // after reading.
            remision.cliente = VentasPruebas.clienteConPersona();
            modelo.guardar(remision);

            var encontrada = buscar(remision.idRemision);
            Assert.Equal("P-" + remision.numeroCotizacion, encontrada.productosRemision.Single().codigoInterno);
            Assert.Equal(remision.cliente.persona.nombre, encontrada.cliente.persona.nombre);
            Assert.Equal(remision.idRemision, modelo.buscarCotizacionesVigentes(remision.cliente.idCliente).Single().idRemision);
            // The single billing concept carries the full 150, which is 3 × 50.
            Assert.Equal(150m, modelo.conceptosFacturarRemision(remision.idRemision).Single().importe);

            int consecutivo = modelo.generarRemision(remision);
            Assert.True(consecutivo > 0);
            // Generating the quotation takes 3 units out of a product with no prior stock, leaving
            // -3.
            Assert.Equal(-3, AlmacenPruebas.stock(remision.numeroCotizacion));
            // A second generate returns 0, and the quotation is no longer listed as current.
            Assert.Equal(0, modelo.generarRemision(remision));
            Assert.Empty(modelo.buscarCotizacionesVigentes(remision.cliente.idCliente));
            Assert.Equal(consecutivo, modelo.listaPresupuestosRemisiones(new RemisionDTO { numeroCotizacion = remision.numeroCotizacion }).Single().consecutivo);
        }

        [Fact]
        public void pagaYDespagaRemision()
        {
            var modelo = new RemisionModelo();
            var remision = cotizacionLocal(modelo);
            long id = remision.idRemision;
            var caja = new Sucursal { descripcion = "Caja " + remision.numeroCotizacion };
            // A new branch acts as the paying till, and its description is what the payment info
            // reports.
            long idCaja = new SucursalModelo().guardar(caja);

            Assert.True(modelo.pagar(id, "CAJA", idCaja, EstatusVentas.PAGADO, Elemento.REMISION, TipoElemento.REMISION));
            Assert.Equal(EstatusVentas.PAGADO, modelo.obtenerEstatusRemision(id, 10001));
            Assert.Equal(caja.descripcion, modelo.obtenerInformacionPago(id, 10001).sucursalPago);

            // Paying again with status EMISION undoes the payment.
            Assert.True(modelo.pagar(id, "CAJA", idCaja, EstatusVentas.EMISION, Elemento.REMISION, TipoElemento.REMISION));
            Assert.False(modelo.obtenerInformacionPago(id, 10001).pagado);
            // An unknown remission id makes pagar return false.
            Assert.False(modelo.pagar(long.MaxValue, "CAJA", 10002, EstatusVentas.PAGADO, Elemento.REMISION, TipoElemento.REMISION));
        }

        [Fact]
        public void remisionDeCreditoMueveAlmacenYCreditoAlGenerarseCancelarseRehabilitarseYCambiarseYElAbonoLaLiquida()
        {
            var modelo = new RemisionModelo();
            var remision = nueva(AccionesRemision.GENERA, codigoUnico());
            // With type 2, saving a GENERA remission takes the 3 units out of stock and puts 150
            // on the customer's credit.
            remision.tipo.idTipo = 2;
            long producto = remision.numeroCotizacion;
            var dto = modelo.guardar(remision);
            Assert.Equal(-3, AlmacenPruebas.stock(producto));
            Assert.Equal(-150, saldo(remision));
            // An active remission cannot be rehabilitated, so the call returns 0.
            Assert.Equal(0, modelo.rehabilitar(remision));

            Assert.Equal(remision.idRemision, modelo.cancelar(remision, dto));
            Assert.Equal(EstatusVentas.CANCELADA, modelo.obtenerEstatusRemision(remision.idRemision, 10001));
            Assert.Equal(FlujoPedido.CANCELACION, modelo.obtenerFlujoRemision(remision.idRemision));
            Assert.Equal(0, AlmacenPruebas.stock(producto));
            Assert.Equal(0, saldo(remision));
            // Cancelling an already cancelled remission returns 0 and changes nothing.
            Assert.Equal(0, modelo.cancelar(remision, dto));

            Assert.Equal(remision.idRemision, modelo.rehabilitar(remision));
            Assert.Equal(-3, AlmacenPruebas.stock(producto));
            Assert.Equal(-150, saldo(remision));

            remision.productosRemision.Single().cantidad = 5;
            // Changing the line quantity to 5 moves stock to -5, and the call returns 1 changed
            // remission.
            Assert.Equal(1, modelo.cambiarDatos(remision, "cantidad", false, false));
            Assert.Equal(-5, AlmacenPruebas.stock(producto));
            Assert.Equal(0, modelo.cambiarDatos(new Remision { idRemision = long.MaxValue }, "nada", false, false));
            // A trip marked NO_ENTREGADO with the 5 units returns them, bringing stock back to 0.
            modelo.updateFlujoPedido(new FlujoRemision { idRemision = remision.idRemision, estatus = FlujoPedido.NO_ENTREGADO, productosViaje = new List<ProductoEnvio> { new ProductoEnvio { idProducto = producto, cantidadEnviar = 5 } } }, dto.consecutivo, remision.tipo);
            Assert.Equal(0, AlmacenPruebas.stock(producto));

            var credito = new CreditoModelo().buscarSaldoCliente(remision.cliente.idCliente);
            // Selecting every credit movement for processing makes the 150 payment below apply to
            // them.
            credito.creditosProcesar = credito.movimientos.Select(m => m.idMovimientoCredito).ToList();
            // The identifier is today's two-digit year, month and day read as one number.
            var retiro = new RetiroDiario { identificador = int.Parse(DateTime.Now.ToString("yyMMdd")), sucursal = UsuarioLoginCache.sucursalActual, usuarioReportar = UsuarioLoginCache.username };
            // ?? 0 covers a day with no withdrawal record yet, so the later check can expect
            // exactly antes + 150.
            double antes = new RetiroModelo().buscarRetiroDiario(retiro)?.montoActual ?? 0;
            credito.pagos.Add(new Pago { formaPago = new FormaPago { idFormaPago = 1 }, idElemento = remision.idRemision, monto = 150, fecha = DateTime.Now, usuarioReportar = retiro.usuarioReportar });
            new CreditoModelo().guardar(credito);
            Assert.Equal(EstatusVentas.LIQUIDADA, modelo.obtenerEstatusRemision(remision.idRemision, 10001));
            Assert.Equal(0, saldo(remision));
            Assert.Equal(antes + 150, new RetiroModelo().buscarRetiroDiario(retiro).montoActual);
        }

        [Fact]
        public void imprimeRemisionYCuentaImpresiones()
        {
            var modelo = new RemisionModelo();
            var remision = cotizacionLocal(modelo);
            // A freshly saved quotation has not been printed yet.
            Assert.False(modelo.remisionImpresa(remision.idRemision));

            modelo.actualizarNumeroImpresion(remision.idRemision, "IMPRESORA", EstatusVentas.EMISION);
            // The second call passes 2, and that is the count read back. The test also expects
            // type 2 after printing, although nueva set 1.
            modelo.actualizarNumeroImpresion(remision.idRemision, "IMPRESORA", EstatusVentas.EMISION, 2);
            Assert.True(modelo.remisionImpresa(remision.idRemision));
            var impresa = buscar(remision.idRemision);
            Assert.Equal(2, impresa.numeroImpresion);
            Assert.Equal(2, impresa.tipo.idTipo);
        }

        [Fact]
        public void flujoDeEntregaPorViajesYSuReplicaEnLaSegundaBase()
        {
            var modelo = new RemisionModelo();
            var remision = cotizacionLocal(modelo);
            long id = remision.idRemision;
            Assert.Equal(FlujoPedido.NOINICIADO, modelo.obtenerFlujoRemision(id));

            // Registering without sending opens trip 1. Registering with true opens trip 2 and
            // marks the remission ENVIADO.
            Assert.Equal(1, modelo.registrarFlujo(remision, false).numeroViaje);
            var enviado = modelo.registrarFlujo(remision, true);
            Assert.Equal(2, enviado.numeroViaje);
            Assert.Equal(FlujoPedido.ENVIADO, modelo.obtenerFlujoRemision(id));
            Assert.Equal(2, modelo.numeroViajesActual(id));
            new RemisionModelo(TipoConexion.INTERNET).replicarFlujo(enviado);
            // Trip 2 read with true is expected to be ENVIADO after replicarFlujo ran through the
            // INTERNET model.
            Assert.Equal(FlujoPedido.ENVIADO, modelo.obtenerFlujoRemision(id, 2, true).estatus);

            // Two lines for the same product and code with 1 and 2 to send.
            var productos = new List<ProductoEnvio>
            {
                new ProductoEnvio { idProducto = -7, codigoInterno = "A", cantidad = 3, cantidadEnviar = 1 },
                new ProductoEnvio { idProducto = -7, codigoInterno = "A", cantidad = 3, cantidadEnviar = 2 }
            };
            // 2 rows are saved. The viaje read later shows 50 stored as its abono.
            Assert.Equal(2, modelo.guardarProductosEnvioRemision(id, 2, productos, TipoElemento.REMISION, 150, 50, 100));
            // The totals merge both lines into one row of 3, while productosViaje below keeps both
            // lines.
            Assert.Equal(3, modelo.productosEnvioTotales(id, 2).Single().cantidadEnviar);
            Assert.Equal(1, modelo.pagarNoPagarViaje(id, 2, TipoElemento.REMISION, true));
            Assert.Equal(1, modelo.marcarIncompletoFlujoEnvio(id, 2, TipoElemento.REMISION));

            var viaje = modelo.obtenerFlujoRemision(id, 2, false);
            Assert.True(viaje.pagado && viaje.incompleto);
            Assert.Equal(50, viaje.abono);
            Assert.Equal(2, viaje.productosViaje.Count);

            // Going back to NOINICIADO for trip 2 updates one flow, and the remission status
            // follows.
            Assert.Equal(1, modelo.regresarFlujoRemisiones(id, FlujoPedido.NOINICIADO, 2));
            Assert.Equal(FlujoPedido.NOINICIADO, modelo.obtenerFlujoRemision(id));
            modelo.updateFlujoPedido(new FlujoRemision { idRemision = id, estatus = FlujoPedido.ENVIADO });
            // updateFlujoPedido without a trip number is expected to set every flow of the
            // remission for branch 10001.
            Assert.All(modelo.obtenerFlujosRemision(id, 10001), f => Assert.Equal(FlujoPedido.ENVIADO, f.estatus));

            Assert.Equal(1, modelo.guardarProductosEnvioRemision(id, 1, productos.Take(1).ToList()));
            Assert.True(modelo.eliminarFlujoEnvio(id, 2, TipoElemento.REMISION) > 0);
            // Deleting trip 2 leaves one trip, and deleting all leaves none.
            Assert.Equal(1, modelo.numeroViajesActual(id));
            Assert.True(modelo.eliminarTodoFlujoEnvio(id, TipoElemento.REMISION) > 0);
            Assert.Equal(0, modelo.numeroViajesActual(id));
        }

        [Fact]
        public void asignacionDeViajeAUnUsuario()
        {
            var modelo = new RemisionModelo();
            var remision = cotizacionLocal(modelo);
            string usuario = "CHOFER" + remision.numeroCotizacion, otro = "OTRO" + remision.numeroCotizacion;
            // null means no user is assigned to trip 1 yet.
            Assert.Null(modelo.validarAsignacion(TipoElemento.REMISION, remision.idRemision, 1));

            Assert.Equal(1, modelo.asignarRemision(TipoElemento.REMISION, remision.idRemision, 1, usuario));
            Assert.Equal(usuario, modelo.validarAsignacion(TipoElemento.REMISION, remision.idRemision, 1));
            // The expected title has a zero-padded consecutive of 00000 and trip 1.
            Assert.Equal("Remisión 00000 viaje 1", modelo.asignacionesUsuario(usuario).Single().titulo);

            modelo.asignarRemision(TipoElemento.REMISION, remision.idRemision, 1, otro);
            Assert.Equal(otro, modelo.validarAsignacion(TipoElemento.REMISION, remision.idRemision, 1));
            // Reassigning the trip replaces the earlier user, whose list becomes empty.
            Assert.Empty(modelo.asignacionesUsuario(usuario));
        }

        [Fact]
        public void comentariosDeRemision()
        {
            var modelo = new RemisionModelo();
            // A random id stands in for a remission that is never saved.
            long idRemision = codigoUnico();
            int id = modelo.guardarComentarios(new ComentarioRemision { idRemision = idRemision, elemento = Elemento.REMISION, comentario = "Entregar temprano", fechaCreacion = DateTime.Now });
            Assert.True(id > 0);
            Assert.Equal("Entregar temprano", modelo.listaComentarios(idRemision, Elemento.REMISION).Single().comentario);

            Assert.Equal(1, modelo.eliminarComentarios(id));
            Assert.Empty(modelo.listaComentarios(idRemision, Elemento.REMISION));
        }

        [Fact]
        public void rentaSeGuardaUnaVezSePagaImprimeYRegistraFlujo()
        {
            var modelo = new RentaModelo();
            var renta = new Renta { cliente = VentasPruebas.clienteConPersona(), total = 300, fechaCreacion = DateTime.Now, estatus = EstatusVentas.EMISION };
            RentaDTO dto = modelo.guardar(renta);
            Assert.True(dto.idRenta > 0 && dto.consecutivo > 0);
            // Saving the same rental a second time returns null.
            Assert.Null(modelo.guardar(renta));

            Assert.True(modelo.pagar(dto.idRenta, "CAJA", 10001, EstatusVentas.PAGADO, Elemento.Renta, TipoElemento.REMISION));
            modelo.actualizarNumeroImpresion(dto.idRenta, "IMPRESORA", EstatusVentas.PAGADO);
            modelo.registrarFlujo(renta);
            // The first call opens trip 1, so the second returns trip 2.
            Assert.Equal(2, modelo.registrarFlujo(renta).numeroViaje);
            var guardada = modelo.buscar(dto);
            Assert.True(guardada.pagado);
            // One print call gives a count of 1.
            Assert.Equal(1, guardada.numeroImpresion);
            Assert.Equal(renta.cliente.persona.nombre, guardada.cliente.persona.nombre);

            Assert.Equal(dto.idRenta, modelo.cancelar(renta, dto));
            Assert.Equal(EstatusVentas.CANCELADA, modelo.buscar(dto).estatus);
            // A second cancellation returns 0.
            Assert.Equal(0, modelo.cancelar(renta, dto));
        }

        [Fact]
        public void pagoLiquidacionSeGuardaActualizaYListaPorFechas()
        {
            var modelo = new PagoLiquidacionModelo();
            // Adds 0 to 2999 days to the base date; a code of 1234567, for example, gives 1567
            // days. Single() below assumes this random day holds only this payment.
            var fecha = new DateTime(1990, 1, 1).AddDays(codigoUnico() % 3000);
            var pago = new PagoLiquidacion { folioFactura = "F-1", monto = 100, fechaPago = fecha, usuarioCreacion = "PRUEBA" };
            long id = modelo.guardar(pago);
            Assert.True(id > 0);

            pago.monto = 120;
            // Re-saving with monto 120 updates the same row and returns its id.
            Assert.Equal(id, modelo.guardar(pago));
            Assert.Equal(120, modelo.buscarPagoLiquidacionPorId(id).monto);
            Assert.Equal(id, modelo.listadoFaturas(new ReporteDTO { fechaInicio = fecha, fechaFin = fecha }).Single().idPagoLiquidacion);
            // A one-day range on the next day is empty, so both range ends are inclusive of the
            // payment date only.
            Assert.Empty(modelo.listadoFaturas(new ReporteDTO { fechaInicio = fecha.AddDays(1), fechaFin = fecha.AddDays(1) }));
        }

        [Fact]
        public void folioRojoDeRemisionYSusValidaciones()
        {
            var modelo = new FolioRojoModelo();
            long idRemision = codigoUnico();
            var folio = new FolioRojo { elemento = Elemento.REMISION, idElemento = idRemision, fechaCreacion = DateTime.Now };
            Assert.True(modelo.guardar(folio) > 0);
            // The red folio exists, but no folio number has been captured yet.
            Assert.Equal(1, modelo.validarFolioRojo(idRemision, Elemento.REMISION));
            Assert.Equal(0, modelo.validarFolioCapturado(idRemision, Elemento.REMISION));

            // The cast is lossless because codigoUnico returns an int.
            folio.folio = (int)idRemision;
            // Re-saving after setting the folio returns the existing idFolioRojo.
            Assert.Equal(folio.idFolioRojo, modelo.guardar(folio));
            Assert.Equal(1, modelo.validarFolioCapturado(idRemision, Elemento.REMISION));
            Assert.Equal(1, modelo.validarFolioRojoExistente(folio.folio));
            Assert.Equal(folio.folio, modelo.obtenerFoliosRemision(idRemision, Elemento.REMISION).Single().folio);
        }

        [Fact]
        public void remisionGeneradaEnInternetSoloLlegaALaSegundaBaseYUnaNotificacionLaPagaAhi()
        {
            var remision = nueva(AccionesRemision.GENERA, codigoUnico());
            RemisionDTO dto = new RemisionModelo(TipoConexion.INTERNET).guardar(remision);
            // The remission saved through INTERNET is found by a read-only search with the same
            // consecutive.
            Assert.Equal(dto.consecutivo, buscar(dto.idRemision, true).consecutivo);
            // The local lookup either finds nothing or finds different comments. ?. turns a null
            // result into a null comparison.
            Assert.NotEqual(remision.comentarios, new RemisionModelo().buscar(new RemisionDTO { idRemision = dto.idRemision, soloRemision = true })?.comentarios);
            // A remission generated through INTERNET does not move local stock.
            Assert.Equal(0, AlmacenPruebas.stock(remision.numeroCotizacion));
            remision.estatus = EstatusVentas.PAGADO;

            var modelo = new NotificacionModelo();
            var notificacion = new Notificacion { remision = remision, tipo = TipoNotificacion.PAGO, fecha = DateTime.Now, usuarioCreacion = "CAJA", mensaje = "Pago" };
            // A PAGO notification for a remission whose status is set to PAGADO is expected to
            // mark it paid where the read-only search looks.
            long id = modelo.guardar(notificacion);
            Assert.True(id > 0);

            var web = buscar(remision.idRemision, true);
            Assert.True(web.pagado);
            Assert.Contains(modelo.notificaciones(DateTime.Now, new List<TipoNotificacion> { TipoNotificacion.PAGO }), n => n.idNotificacion == id && n.remision.idRemision == remision.idRemision);
            // Listing by type filters out notifications of other types.
            Assert.DoesNotContain(modelo.notificaciones(DateTime.Now, new List<TipoNotificacion> { TipoNotificacion.CANCELACION }), n => n.idNotificacion == id);

            notificacion.mensaje = "Pago revisado";
            // Re-saving the notification with a new message returns its id.
            Assert.Equal(id, modelo.guardar(notificacion));
        }

        [Fact]
        public void solicitudDeCancelacionSeGuardaYSeAutoriza()
        {
            var modelo = new NotificacionModelo();
            long idElemento = codigoUnico();
            var solicitud = new SolicitudCancelacion { elemento = Elemento.REMISION, idElemento = idElemento, motivo = "Error de captura", fechaCreacion = DateTime.Now };
            int id = modelo.guardarSolicitudCancelacion(solicitud);
            Assert.True(id > 0);
            // A new request starts unauthorized.
            Assert.False(modelo.obtenerSolicitudCancelacion(Elemento.REMISION, idElemento).autorizada);

            solicitud.autorizada = true;
            // Re-saving with autorizada set updates the same request and returns its id.
            Assert.Equal(id, modelo.guardarSolicitudCancelacion(solicitud));
            Assert.True(modelo.obtenerSolicitudCancelacion(Elemento.REMISION, idElemento).autorizada);
            Assert.Contains(modelo.listaSolicitudesCancelacion(), s => s.idSolicitudCancelacion == id);
        }
    }
}
