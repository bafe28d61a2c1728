/*
 * Integration tests for sales, clients, payments, returns, credits and cash withdrawals, run
 * against the databases that BaseDatos.preparar sets up. The static helpers build records with
 * random ids, so each test works on fresh rows. cobrado records a cash payment and resets the
 * user's daily withdrawal to 100, and retiro reads that amount back, so a later change shows up as
 * an offset from 100. Tests that use a second connection type check that a record reaches another
 * database only through the calls that copy it.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
    /// <summary>
    /// The static fields and constructor are shared by every test here. Each test makes its own
    /// records through the helpers, so tests do not depend on each other's data.
    /// </summary>
    public class VentasPruebas
    {
        /// <summary>
        /// Captured once, so every record the tests create carries the same timestamp, and the
        /// time-based lookups below query with this exact value.
        /// </summary>
        static readonly DateTime ahora = DateTime.Now;
        /// <summary>
        /// The day as a six-digit number, two digits each for year, month and day. It is the
        /// identificador that ties withdrawal records to the current day.
        /// </summary>
        static readonly int hoy = int.Parse(ahora.ToString("yyMMdd"));

        /// <summary>
        /// Runs before the first test. The ?? keeps a user name or branch that was already in the
        /// shared cache and fills in defaults only when they are null.
        /// </summary>
        static VentasPruebas()
        {
            BaseDatos.preparar(TipoConexion.INTERNET, TipoConexion.BaseDatosRemota, TipoConexion.CLOUD);
            UsuarioLoginCache.username = UsuarioLoginCache.username ?? "PRUEBA";
            UsuarioLoginCache.sucursalActual = UsuarioLoginCache.sucursalActual ?? new Sucursal { idSucursal = 1 };
        }

        /// <summary>
        /// A fresh Random seeded from a new Guid's hash on each call. Results fall between 100000
        /// and int.MaxValue - 1, so they never equal the small fixed ids used here, such as branch
        /// 1 or 3.
        /// </summary>
        static int codigo()
        {
            return new Random(Guid.NewGuid().GetHashCode()).Next(100000, int.MaxValue);
        }

        /// <summary>
        /// Gives a record its own local movement with the shared timestamp. Tests that save the
        /// same object twice assign a new one before each call.
        /// </summary>
        static MovimientoSucursal movimiento()
        {
            return new MovimientoSucursal { modoMovimiento = ModoMovimiento.LOCAL, descripcion = "Prueba ventas", fechaCreacion = ahora, fechaModificacion = ahora };
        }

        /// <summary>
        /// Saves the client through the employee-client path and asserts a positive result. The
        /// returned object is then used to read back idCliente and the random phone.
        /// </summary>
        static Cliente nuevoCliente()
        {
            var cliente = new Cliente { telefono = "T" + codigo(), movimientoSucursal = movimiento() };
            Assert.True(new ClienteModelo().guardarEmpleadoCliente(cliente, codigo()) > 0);
            return cliente;
        }

        /// <summary>
        /// Each devolution against the ticket returns 2 units of idProducto and carries an amount
        /// of 30. The devolution test relies on both numbers for its stock and withdrawal totals.
        /// </summary>
        static Devolucion nuevaDevolucion(long idElemento, long idProducto)
        {
            var devolucion = new Devolucion { folio = codigo(), elemento = TipoElemento.TICKET, idElemento = idElemento, monto = 30, estatus = EstatusVentas.Activo, estatusFinanciero = EstatusMovimientoFinanciero.Pendiente, fechaCreacion = ahora };
            devolucion.productos.Add(new ProductoDevolucion { idProducto = idProducto, cantidad = 2 });
            Assert.NotNull(new DevolucionModelo().guardar(devolucion));
            return devolucion;
        }

        /// <summary>
        /// The pay call runs first, and then today's daily withdrawal for a new user is stored with
        /// montoActual 100. Callers therefore compare later balances to 100 rather than to 100 plus
        /// the payment.
        /// </summary>
        static string cobrado(long idElemento, double monto)
        {
            string usuario = "U" + codigo();
            Assert.True(new PagoModelo().pagar(new[] { pagoEfectivo(idElemento, monto, usuario) }));
            new RetiroModelo().guardarRetiroDiario(new RetiroDiario { identificador = hoy, sucursal = UsuarioLoginCache.sucursalActual, montoActual = 100, usuarioReportar = usuario });
            return usuario;
        }

        /// <summary>
        /// Reads montoActual of today's daily withdrawal in the current cached branch for the given
        /// user.
        /// </summary>
        static double retiro(string usuario)
        {
            return new RetiroModelo().buscarRetiroDiario(new RetiroDiario { identificador = hoy, sucursal = UsuarioLoginCache.sucursalActual, usuarioReportar = usuario }).montoActual;
        }

        /// <summary>
        /// Defaults to a ticket element with consecutive 1. The envio test passes Elemento.Envio
        /// and the remision consecutive instead.
        /// </summary>
        static Pago pagoEfectivo(long idElemento, double monto, string usuario, Elemento elemento = Elemento.ticket, int consecutivo = 1)
        {
            return new Pago { formaPago = new FormaPago { idFormaPago = 1 }, elemento = elemento, idElemento = idElemento, consecutivoElemento = consecutivo, monto = monto, fecha = ahora, usuarioReportar = usuario, idSucursal = UsuarioLoginCache.sucursalActual.idSucursal };
        }

        /// <summary>
        /// sinCopia is saved only through the default model. The INTERNET model must not find it
        /// until a parameter-enabled save or a download copies it.
        /// </summary>
        [Fact]
        public void clienteEmpleadoEstaEnElCatalogoYSeCopiaALaWebConSusParametrosOAlDescargarse()
        {
            var web = new ClienteModelo { tipoConexion = TipoConexion.INTERNET };
            var sinCopia = nuevoCliente();
            Assert.True(new ClienteModelo().buscarClientePorTelefono(sinCopia.telefono));
            Assert.False(web.buscarClientePorTelefono(sinCopia.telefono));
            // catalogo(false) must include the new client and catalogo(true) must exclude it, so
            // the flag filters this client out.
            Assert.Contains(new ClienteModelo().catalogo(false), c => c.idCliente == sinCopia.idCliente && c.telefono == sinCopia.telefono);
            Assert.DoesNotContain(new ClienteModelo().catalogo(true), c => c.idCliente == sinCopia.idCliente);
            Assert.Equal(sinCopia.telefono, new ClienteModelo().clientePorId(sinCopia.idCliente).telefono);

            // With both parameters active, a newly saved client is found on the INTERNET side
            // right away, with no separate download call.
            BaseDatos.conParametros(() => Assert.True(web.buscarClientePorTelefono(nuevoCliente().telefono)),
                Parametros.AFECTAR_INTERNET, Parametros.AFECTAR_INTERNET_CLIENTES);

            // Each download gives the client a fresh movement before copying it to the web
            // connection.
            Action<TipoMovimiento> descargar = tipo => { sinCopia.movimientoSucursal = movimiento(); web.guardaMigradoDescargado(sinCopia, tipo); };
            descargar(TipoMovimiento.ALTA);
            // Repeating the ALTA download must not fail, and the client must still be found
            // afterwards.
            descargar(TipoMovimiento.ALTA);
            Assert.True(web.buscarClientePorTelefono(sinCopia.telefono));
            // After the phone is changed and the Modificar download runs, the web copy has the new
            // phone while the local record keeps the old one.
            sinCopia.telefono = "W" + codigo();
            descargar(TipoMovimiento.Modificar);
            Assert.True(web.buscarClientePorTelefono(sinCopia.telefono));
            Assert.False(new ClienteModelo().buscarClientePorTelefono(sinCopia.telefono));
        }

        /// <summary>
        /// Saves a credit-enabled client with a person and one address, and asserts a positive
        /// result.
        /// </summary>
        internal static Cliente clienteConPersona()
        {
            var cliente = new Cliente { aplicaCredito = true, movimientoSucursal = movimiento(), persona = new Persona { nombre = "Ana " + codigo() } };
            cliente.persona.domicilios.Add(new Domicilio { calle = "Hidalgo" });
            Assert.True(new ClienteModelo().guardar(cliente) > 0);
            return cliente;
        }

        [Fact]
        public void clienteConPersonaYCreditoSeGuardaYSeLeeConSuPersona()
        {
            var cliente = clienteConPersona();
            Assert.Equal(cliente.persona.nombre, new ClienteModelo().clientePorId(cliente.idCliente).persona.nombre);
            // Because aplicaCredito is true, saving the client must also create a credit record
            // with a nonzero idCredito.
            Assert.NotEqual(0, new CreditoModelo().buscarSaldoCliente(cliente.idCliente).idCredito);
        }

        [Fact]
        public void incidenciaDeClienteSeGuardaYCambiaDeEstatus()
        {
            var modelo = new ClienteModelo();
            // The random idCliente keeps the incidence apart from other data. Branch 3 is later
            // compared against what is read back.
            var incidencia = new IncidenciaCliente { idCliente = codigo(), descripcion = "Mercancía dañada", sucursalEstatus = new Sucursal { idSucursal = 3 } };
            long id = modelo.guardarIncidencia(incidencia);
            incidencia.estatus = EstatusIncidenciaCliente.PROCESADA;
            incidencia.movimientoSucursal = movimiento();
            // Saving the same object a second time, now with a new status, must return the same
            // id, so the call updates the row instead of inserting one.
            Assert.Equal(id, modelo.guardarIncidencia(incidencia));
            var leida = modelo.incidenciaClientePorId(id);
            Assert.Equal(EstatusIncidenciaCliente.PROCESADA, leida.estatus);
            Assert.Equal(3, leida.sucursalEstatus.idSucursal);
        }

        [Fact]
        public void datosFiscalesYSusCorreosSeGuardanRelacionanYValidanSuRfc()
        {
            var modelo = new ClienteModelo();
            long idCliente = codigo(), otro = codigo();
            string rfc = "RFC" + codigo();
            var datos = new DatosFiscales { idCliente = idCliente, rfc = rfc, nombreRazonSocial = "Razón " + rfc, regimenFiscal = "601" };
            // The returned id is used three ways below: by record id, by RFC and by client. Each
            // lookup must lead back to the same record.
            long id = modelo.registrarDatosFiscales(datos);
            Assert.Equal(idCliente, modelo.obtenerDatosFiscales(0, id, true).idCliente);
            Assert.Equal(id, modelo.obtenerDatosFiscales(0, 0, false, rfc, true).idDatosFiscales);
            Assert.Equal(rfc, modelo.obtenerDatosFiscales(idCliente).Single().rfc);
            // An RFC already registered to idCliente counts as existing when checked for another
            // client, but not when checked for its owner.
            Assert.True(modelo.validarRfcExistente(rfc, otro));
            Assert.False(modelo.validarRfcExistente(rfc, idCliente));
            // A second record with this fixed RFC is saved, and the check must still report it as
            // not existing for another client.
            modelo.registrarDatosFiscales(new DatosFiscales { idCliente = idCliente, rfc = "XAXX010101000" });
            Assert.False(modelo.validarRfcExistente("XAXX010101000", otro));

            // The update and the link to otro must each affect exactly one row. Reading by otro
            // then returns the shared record with the new regime 612.
            Assert.Equal(1, modelo.actualizarRegimenFiscal(id, "612", "G01"));
            Assert.Equal(1, modelo.relacionarDatosFiscalesCliente(id, otro, datos.nombreRazonSocial, "Otro"));
            var leidos = modelo.obtenerDatosFiscales(otro, 0);
            Assert.Equal("612", leidos.regimenFiscal);
            Assert.Contains(modelo.catalogoDatosFiscales(), d => d.idDatosFiscales == id);
            leidos.calle = "Juárez";
            // Saving the read record changes its street and keeps its id.
            Assert.Equal(id, modelo.guardarDatosFiscales(leidos));
            Assert.Equal("Juárez", modelo.obtenerDatosFiscales(0, id, true).calle);

            var correos = new List<CorreoDatosFiscales> { new CorreoDatosFiscales { correo = "a@x.mx" }, new CorreoDatosFiscales { correo = "b@x.mx" } };
            Assert.Equal(2, modelo.obtenerGuardarCorreosDatosFiscales(correos, id, AccionesEntidad.GUARDAR).Count);
            modelo.obtenerGuardarCorreosDatosFiscales(correos.Take(1).ToList(), id, AccionesEntidad.GUARDAR);
            // A null list with CONSULTAR only reads the stored addresses.
            Assert.Equal("a@x.mx", modelo.obtenerGuardarCorreosDatosFiscales(null, id, AccionesEntidad.CONSULTAR).Single().correo);
        }

        [Fact]
        public void ticketSacaDelAlmacenSePagaYCanceladoRegresaElProductoYElEfectivo()
        {
            // A random branch makes this its first ticket, so the consecutive is 1. A random
            // product starts with no stock, so selling 2 leaves -2.
            long idSucursal = codigo(), producto = codigo();
            var modelo = new TicketModelo();
            var ticket = new Ticket { idSucursal = idSucursal, estatus = EstatusVentas.EMISION, monto = 80, fechaCreacion = ahora, productosTicket = new[] { new ProductoTicket { idProducto = producto, cantidad = 2 } } };
            var dto = modelo.guardar(ticket);
            Assert.Equal(1, dto.consecutivo);
            Assert.Equal(-2, AlmacenPruebas.stock(producto));

            Assert.True(modelo.pagar(ticket.idTicket, EstatusVentas.PAGADO));
            Assert.Equal(EstatusVentas.PAGADO, modelo.obtenerEstatusTicket(ticket.idTicket, idSucursal));
            // Printing once must raise numeroImpresion to 1 on the row found by branch and
            // consecutive.
            modelo.actualizarNumeroImpresion(ticket.idTicket);
            Assert.Equal(1, new RepositorioTicket().getEntityByParameters(new Ticket { idSucursal = idSucursal, consecutivo = 1 }).numeroImpresion);

            // Paying the 80 and then cancelling must take it back out of the daily withdrawal: 100
            // - 80 = 20.
            string usuario = cobrado(ticket.idTicket, 80);
            var encontrado = modelo.buscarTicket(new Ticket { idSucursal = idSucursal, consecutivo = 1 });
            Assert.Equal(2, encontrado.productosTicket.Single(p => p.idProducto == producto).cantidad);
            // Cancelling the found ticket returns its id and puts the 2 units back, which brings
            // the stock to 0.
            Assert.Equal(ticket.idTicket, modelo.cancelar(encontrado, dto));
            Assert.Equal(0, AlmacenPruebas.stock(producto));
            Assert.Equal(20, retiro(usuario));
            // A second cancel returns 0 and leaves both the stock (0) and the withdrawal (20)
            // unchanged, so nothing is returned twice.
            Assert.Equal(0, modelo.cancelar(ticket, dto));
            Assert.Equal(0, AlmacenPruebas.stock(producto));
            Assert.Equal(20, retiro(usuario));
        }

        [Fact]
        public void ordenSeGuardaBuscaNegociaSurteYCanceladaYaNoSeSurte()
        {
            var modelo = new OrdenModelo();
            // A random branch gives consecutive 1 and a stock of zero for the product in that
            // branch.
            long idSucursal = codigo(), producto = codigo();
            var orden = new Orden { sucursal = new Sucursal { idSucursal = idSucursal }, tipoOrden = TipoOrden.UNIFORME };
            orden.productos.Add(new ProductoOrden { idProducto = producto, cantidad = 4 });
            var dto = modelo.guardar(orden);
            Assert.Equal(1, dto.consecutivo);
            var leida = modelo.buscar(new OrdenDTO { idSucursal = idSucursal, consecutivo = 1, tipoOrden = TipoOrden.UNIFORME });
            Assert.Equal(4, leida.productos.Single().cantidad);
            // The negotiated price must touch one row and then show up as precioCompraOrden on the
            // re-read order.
            Assert.Equal(1, modelo.actualizarPrecioNegociado(orden.idOrden, producto, 99.5));
            Assert.Equal(99.5, modelo.buscar(dto).productos.Single().precioCompraOrden);

            // Only 3 of the 4 ordered units are supplied. Stock in the branch rises by 3, and
            // removing the supply brings it back to 0.
            leida.productos.Single().cantidadSurtida = 3;
            Assert.True(modelo.surtir(leida) > 0);
            Assert.Equal(3, AlmacenPruebas.stock(producto, idSucursal));
            Assert.True(modelo.quitarSurtido(orden) > 0);
            Assert.Equal(0, AlmacenPruebas.stock(producto, idSucursal));

            Assert.Contains(modelo.listaOrdenSolicita(idSucursal), s => s.idOrden == orden.idOrden);
            // Once the order is cancelled it disappears from the branch's request list, and a
            // later supply returns 0 and adds no stock.
            Assert.Equal(orden.idOrden, modelo.cancelarDescontinuar(orden));
            Assert.Empty(modelo.listaOrdenSolicita(idSucursal));
            Assert.Equal(0, modelo.surtir(orden));
            Assert.Equal(0, AlmacenPruebas.stock(producto, idSucursal));

            // Before the order is saved on the remote connection it does not validate there. After
            // guardar on that connection it does.
            var remota = new OrdenModelo { tipoConexion = TipoConexion.BaseDatosRemota };
            Assert.False(remota.validarOrdenInternet(orden.idOrden, idSucursal));
            remota.guardar(orden);
            Assert.True(remota.validarOrdenInternet(orden.idOrden, idSucursal));
        }

        [Fact]
        public void pagoYDespagoAjustanElEfectivoDelRetiro()
        {
            var modelo = new PagoModelo();
            long idTicket = codigo();
            // cobrado leaves 100 in the withdrawal. Removing 60 of the payment makes the ticket
            // unpaid and leaves 40 available. Adjusting by 5 gives 45.
            string usuario = cobrado(idTicket, 100);
            Assert.True(modelo.elementoPagado(idTicket, Elemento.ticket, 1));
            // The cell is a boxed value, so the assertion compares objects and the column must
            // hold a double equal to 100.0.
            Assert.Equal(100.0, modelo.pagosElemento(idTicket).Rows[0]["monto"]);
            modelo.desPago(null, idTicket, 60, Elemento.ticket, 1, ahora, true);
            Assert.False(modelo.elementoPagado(idTicket, Elemento.ticket, 1));
            Assert.Equal(40, modelo.montoDisponibleRetiro(ahora, usuario));
            Assert.Equal(45, modelo.ajustarMontoDisponibleRetiro(ahora, usuario, 5));
            Assert.Contains(modelo.usuariosAjusteRetiro(ahora).Rows.Cast<DataRow>(), r => (string)r["usuario"] == usuario);

            // The id returned by saving the despago is used to read the record back and compare
            // its motivo.
            int idDespago = modelo.despago(new Despago { idElemento = idTicket, elemento = Elemento.ticket, monto = 60, motivo = "Error de cobro", fecha = ahora });
            Assert.Equal("Error de cobro", modelo.despago((long)idDespago).motivo);
        }

        [Fact]
        public void despagoDeUnEnvioDeVentaBorraSusPagosEnAmbasBasesYLoRegresaAPorFacturar()
        {
            // The remision is saved through the INTERNET connection and the envio through the
            // remote one. The same cash payment is then recorded locally and remotely.
            var remision = new Remision { idRemision = codigo(), accion = AccionesRemision.GENERA, sucursal = UsuarioLoginCache.sucursalActual, tipo = new CatalogoTipoRemision(), productosRemision = new List<ProductoRemision>(), fechaCreacion = ahora };
            int consecutivo = new RemisionModelo(TipoConexion.INTERNET).guardar(remision).consecutivo;
            var envio = new Envio { idEnvio = codigo(), remision = remision, tipo = TipoEnvio.Venta, sucursalDestino = UsuarioLoginCache.sucursalActual, estatus = FlujoPedido.ENVIADO, fechaCreacion = ahora };
            new EnvioModelo().insertarEnvioValidacion(envio, true, false, TipoConexion.BaseDatosRemota);
            var pagos = new[] { pagoEfectivo(remision.idRemision, 100, "E" + codigo(), Elemento.Envio, consecutivo) };
            var remoto = new PagoModelo { tipoConexion = TipoConexion.BaseDatosRemota };
            new PagoModelo().pagar(pagos);
            remoto.pagar(pagos);

            // The despago with the final true must delete the payments in both databases. The
            // envio, read through CLOUD, must then be back in PorFacturar.
            new PagoModelo().desPago(null, remision.idRemision, 100, Elemento.Envio, consecutivo, ahora, true);
            Assert.Empty(new PagoModelo().pagosElemento(remision.idRemision).Rows);
            Assert.Empty(remoto.pagosElemento(remision.idRemision).Rows);
            Assert.Equal(FlujoPedido.PorFacturar, new EnvioModelo(TipoConexion.CLOUD).obtenerEstatusEnvio(envio.idEnvio));
        }

        [Fact]
        public void pagoConsolidadoSeBuscaPorCualquierElementoYSeDespaga()
        {
            var modelo = new PagoModelo();
            long a = codigo(), b = codigo();
            // Two elements with 10 and 20 share one consolidated id. Searching by either element
            // returns both rows.
            long id = modelo.pagoConsolidado(new List<PagoConsolidado> { new PagoConsolidado { idElemento = a, monto = 10 }, new PagoConsolidado { idElemento = b, monto = 20 } });
            Assert.Equal(2, modelo.buscarPagoConsolidado(b).Rows.Count);
            Assert.Equal(id, modelo.buscarPagoConsolidado(a).Rows[0]["idPagoConsolidado"]);

            // The 30 is paid against the consolidated id. Removing element a, with its 10, leaves
            // b as the only row.
            modelo.pagar(new[] { pagoEfectivo(id, 30, "C" + codigo()) });
            modelo.desPagoConsolidado(null, a, 10, Elemento.Envio, 0, ahora, true);
            Assert.Equal(b, modelo.buscarPagoConsolidado(b).Rows.Cast<DataRow>().Single()["idElemento"]);

            // Un pago consolidado sin pagos (su id no lo usa ningún pago) antes del cobrado en efectivo.
            long c = codigo();
            // The inserted row uses c both as its consolidated id and as its element id.
            using (var db = new MySqlConnector.MySqlConnection(RepositorioBase.cadenaConexion(TipoConexion.LOCAL)))
                Dapper.SqlMapper.Execute(db, "INSERT INTO PagoConsolidadoElemento (idPagoConsolidado, idElemento) VALUES (@c, @c)", new { c });
            // The consolidated record that holds c gets the 10 cash payment, and the withdrawal is
            // reset to 100. The despago must reach that payment, leaving 100 - 10 = 90.
            string usuario = cobrado(modelo.pagoConsolidado(new List<PagoConsolidado> { new PagoConsolidado { idElemento = c } }), 10);
            modelo.desPagoConsolidado(null, c, 10, Elemento.Envio, 0, ahora);
            Assert.Equal(90, retiro(usuario));
        }

        [Fact]
        public void devolucionRegresaAlAlmacenAjustaElRetiroSeCancelaYUnPagoConEllaOConValeLosMarcaPagados()
        {
            var modelo = new DevolucionModelo();
            long idTicket = codigo(), producto = codigo();
            // No devolution exists for a random ticket until the helper saves one.
            Assert.False(modelo.existeDevolucion(ElementoDevolucion.TICKET, idTicket));
            string usuario = cobrado(idTicket, 100);
            var devolucion = nuevaDevolucion(idTicket, producto);
            var cancelada = nuevaDevolucion(idTicket, producto);
            var dto = new DevolucionDTO { consecutivo = devolucion.consecutivo, folio = devolucion.folio };
            // Two devolutions of 2 units each put 4 in stock. Each adds 30 to the withdrawal: 100
            // + 30 + 30 = 160.
            Assert.Equal(4, AlmacenPruebas.stock(producto));
            Assert.Equal(160, retiro(usuario));
            Assert.True(modelo.existeDevolucion(ElementoDevolucion.TICKET, idTicket));
            // The returned quantity is summed over both devolutions and compared as a boxed
            // double, 4.0.
            Assert.Equal(4.0, modelo.cantidadDevueltaProducto(ElementoDevolucion.TICKET, idTicket).Rows.Cast<DataRow>().Single()["cantidad"]);
            Assert.Equal(2, modelo.buscar(dto).productos.Single().cantidad);

            // The assertion checks the estatus of the object that cancelar returns. The cancel
            // also takes back 2 units and 30, leaving stock 2 and withdrawal 130.
            Assert.Equal(EstatusVentas.Activo, modelo.cancelar(cancelada).estatus);
            Assert.Equal(2, AlmacenPruebas.stock(producto));
            Assert.Equal(130, retiro(usuario));

            var vale = new Vale { referencia = "V" + codigo(), idOrigen = codigo(), monto = 30, movimientoSucursal = movimiento() };
            new ValeModelo().guardar(vale);
            // Each payment gets a random element id and carries consecutivoString T-1. That value
            // appears in the PAGO DE comment on whatever the payment settles.
            Func<int, string, Pago> pago = (forma, referencia) => new Pago { formaPago = new FormaPago { idFormaPago = forma }, referencia = referencia, consecutivoString = "T-1", idElemento = codigo(), fecha = ahora };
            // One payment references the devolution as D-consecutivo-folio and the other
            // references the voucher. Both referenced records must come back marked as paid by
            // T-1.
            new PagoModelo().pagar(new[] { pago(11, string.Format("D-{0}-{1}", devolucion.consecutivo, devolucion.folio)), pago(9, vale.referencia) });
            var pagada = modelo.buscar(dto);
            Assert.Equal(EstatusMovimientoFinanciero.Pagado, pagada.estatusFinanciero);
            Assert.Equal("PAGO DE T-1", pagada.comentariosEstatus);
            Assert.Equal("PAGO DE T-1", new ValeModelo().buscarPorReferencia(vale.referencia).comentarioEstatus);
        }

        [Fact]
        public void creditoDeClienteGuardaMovimientosYSeDescargaEnOtraBase()
        {
            // registrarCredito creates the credit that buscarSaldoCliente then loads by client id.
            var cliente = new Cliente { idCliente = codigo() };
            new ClienteModelo().registrarCredito(cliente);
            var modelo = new CreditoModelo();
            var credito = modelo.buscarSaldoCliente(cliente.idCliente);

            credito.creditoActual = -500;
            credito.movimientos.Add(new MovimientosCredito { monto = -500, montoFinal = -500, referencia = "R1", fechaCreacion = ahora });
            // Saving the credit with one -500 movement must return the same idCredito. The
            // movement is then read back by credit id and today's date.
            Assert.Equal(credito.idCredito, modelo.guardar(credito));
            var mov = modelo.buscarSaldoCliente(0, DateTime.Today, credito.idCredito, true).movimientos.Single();
            mov.comentarios = "Revisado";
            Assert.Equal(mov.idMovimientoCredito, modelo.actualizarMovimiento(mov));
            Assert.Equal("Revisado", modelo.obtenerMovimientoCreditoPorId(mov.idMovimientoCredito).comentarios);

            var saldo = modelo.buscarSaldoCliente(cliente.idCliente);
            var web = new CreditoModelo { tipoConexion = TipoConexion.INTERNET };
            saldo.movimientoSucursal = movimiento();
            // The credit and its movement are each sent to the INTERNET connection with a fresh
            // local movement. The copy must show -500 and the same movement id.
            web.guardaMigradoDescargado(saldo, TipoMovimiento.MODIFICAR);
            mov.movimientoSucursal = movimiento();
            web.guardaMigradoDescargado(mov, TipoMovimiento.MODIFICAR);
            var copia = web.buscarSaldoCliente(cliente.idCliente);
            Assert.Equal(-500, copia.creditoActual);
            Assert.Equal(mov.idMovimientoCredito, copia.movimientos.Single().idMovimientoCredito);
        }

        [Fact]
        public void saldoAFavorGuardaSusMovimientosYSeDescarga()
        {
            var modelo = new SaldoFavorModelo();
            var saldo = new SaldoFavor { idCliente = codigo(), saldoActual = 40 };
            saldo.movimientos.Add(new MovimientosSaldoFavor { monto = 40, referencia = "DEV" });
            // The first save stores a balance of 40 and one movement. The second save, with
            // movements cleared and balance 10, must keep the same id.
            long id = modelo.guardar(saldo);
            var mov = modelo.buscarSaldoCliente(saldo.idCliente).movimientos.Single();
            Assert.Equal("DEV", modelo.movimientoSaldoFavorPorId(mov.idMovimientoSaldoFavor).referencia);

            saldo.saldoActual = 10;
            saldo.movimientoSucursal = movimiento();
            saldo.movimientos.Clear();
            Assert.Equal(id, modelo.guardar(saldo));

            var web = new SaldoFavorModelo { tipoConexion = TipoConexion.INTERNET };
            // Downloading the balance twice with AGREGAR uses a fresh movement each time. The web
            // side must still hold one balance of 10 and, after the movement download, a single
            // movement with the original id.
            for (int i = 0; i < 2; i++)
            {
                saldo.movimientoSucursal = movimiento();
                web.guardaMigradoDescargadoSaldoFavor(saldo, TipoMovimiento.AGREGAR);
            }
            web.guardaMigradoDescargadoMovimientoSaldo(mov, TipoMovimiento.AGREGAR);
            Assert.Equal(10, web.saldoFavorPorId(id).saldoActual);
            Assert.Equal(mov.idMovimientoSaldoFavor, web.buscarSaldoCliente(saldo.idCliente).movimientos.Single().idMovimientoSaldoFavor);
        }

        [Fact]
        public void retirosDescuentanElRetiroDiarioSeImprimenYSeDetallanLosIngresos()
        {
            var modelo = new RetiroModelo();
            var sucursal = new Sucursal { idSucursal = codigo() };
            string usuario = "R" + codigo();
            // A random branch and user keep this daily withdrawal separate from the cobrado ones.
            // montoAumentar 200 raises 300 to 500.
            var diario = new RetiroDiario { identificador = hoy, sucursal = sucursal, usuarioReportar = usuario, montoActual = 300 };
            modelo.guardarRetiroDiario(diario);
            diario.montoAumentar = 200;
            Assert.Equal(500, modelo.guardarRetiroDiario(diario).montoActual);

            var retiro = new Retiro { identificador = hoy, sucursal = sucursal, usuarioReportar = usuario, monto = 120, concepto = "Retiro parcial" };
            Assert.True(modelo.guardarRetiro(retiro) > 0);
            // This 5 has no usuarioReportar, so this user's daily withdrawal only loses the 120:
            // 500 - 120 = 380.
            Assert.True(modelo.guardar(new Retiro { identificador = hoy, sucursal = sucursal, monto = 5 }) > 0);
            Assert.Equal(380, modelo.buscarRetiroDiario(diario).montoActual);
            Assert.Equal(1, modelo.actualizarNumeroImpresion(retiro));
            // Only the first withdrawal was printed. The list must give print counts 1 and 0, in
            // that order.
            Assert.Equal(new[] { 1, 0 }, modelo.buscarRetirosDiarios(diario).Select(r => r.numeroImpresion));

            // Two payments of 25 and 35 reported by this user must appear in today's income
            // details, totalling 60.
            new PagoModelo().pagar(new[] { pagoEfectivo(codigo(), 25, usuario), pagoEfectivo(codigo(), 35, usuario) });
            Assert.Equal(60, modelo.detallesIngresos(hoy, usuario).Sum(d => d.monto));
        }
    }
}
