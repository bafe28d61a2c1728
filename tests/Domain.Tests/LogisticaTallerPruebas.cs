/*
 * Integration tests for the truck, spare-part, shipment, survey, QR-code and workshop-order
 * models, run with xUnit against MySQL over a local connection and a cloud connection. The static
 * constructor prepares the cloud database once, before any test runs. Helpers make random codes
 * and ids so each test can pick out its own rows. They also run raw SQL through Dapper to seed or
 * count rows, and build saved remissions and shipments. Each test writes through a model, then
 * reads back through the model or by direct SQL, often on the cloud side, to check what was copied
 * there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Common.Catalogs;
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
        /// <summary>
        /// Midnight of the current day, taken once when the class loads. Most range queries pass it
        /// as both the start and the end.
        /// </summary>
        static readonly DateTime hoy = DateTime.Today;
        /// <summary>
        /// Models built with this connection type, or checked through sql with it, read and write
        /// the cloud copy instead of the local database.
        /// </summary>
        const TipoConexion web = TipoConexion.CLOUD;

        /// <summary>
        /// A static constructor runs once, before the first test uses the class, so the cloud
        /// database is prepared before any model touches it.
        /// </summary>
        static LogisticaTallerPruebas()
        {
            BaseDatos.preparar(web);
        }

        /// <summary>
        /// Format "N" gives 32 hex digits with no hyphens, and the first 12 are kept, e.g.
        /// "3f2a9c0b7d1e". Tests use it for unique codes, descriptions and phone numbers.
        /// </summary>
        static string codigo()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        /// <summary>
        /// Each Random is seeded from the hash of a new GUID, so instances created in quick
        /// succession do not repeat values. The upper bound is exclusive, so results fall between
        /// 1000 and int.MaxValue - 1.
        /// </summary>
        static int numero()
        {
            return new Random(Guid.NewGuid().GetHashCode()).Next(1000, int.MaxValue);
        }

        /// <summary>
        /// Appends "SELECT LAST_INSERT_ID()" and returns the first column of the first result set.
        /// For an INSERT, which yields no result set, that is the new row's id. For a SELECT such
        /// as SUM or COUNT, it is that query's own value. Parameters are bound by name from the
        /// given object's properties, and the connection defaults to LOCAL.
        /// </summary>
        static long sql(string comando, object parametros = null, TipoConexion tipoConexion = TipoConexion.LOCAL)
        {
            // Dapper opens the closed connection for the call itself, and the using block disposes
            // it afterwards.
            using (var db = new MySqlConnection(RepositorioBase.cadenaConexion(tipoConexion)))
                return Dapper.SqlMapper.ExecuteScalar<long>(db, comando + "; SELECT LAST_INSERT_ID();", parametros);
        }

        /// <summary>
        /// DataRowCollection is non-generic, so rows are cast to get LINQ queries such as Single.
        /// </summary>
        static IEnumerable<DataRow> filas(DataTable tabla)
        {
            return tabla.Rows.Cast<DataRow>();
        }

        [Fact]
        public void camionAltaEdicionYComboDeActivos()
        {
            var modelo = new CamionModelo();
            var camion = new Camion { codigoInterno = codigo(), activo = true };
            // This truck leaves activo unset, to contrast with the active one in the filtered
            // combo below.
            var inactivo = new Camion { codigoInterno = codigo() };
            long id = modelo.guardar(camion);
            modelo.guardar(inactivo);
            Assert.True(modelo.buscarCamionPorCodigo(camion.codigoInterno));
            camion.descripcion = "Rabón";
            // Throughout this file, an edit attaches a new MovimientoSucursal before the object is
            // saved again.
            camion.movimientoSucursal = new MovimientoSucursal();
            // A second save of an already stored truck must return the same id, so it updates the
            // row instead of adding a new one.
            Assert.Equal(id, modelo.guardar(camion));
            Assert.Equal("Rabón", modelo.camionPorId(id).descripcion);
            // guardar is expected to fill idCamion on the object. The unfiltered catalogue lists
            // inactive trucks too.
            Assert.Contains(modelo.catalogo(), c => c.idCamion == inactivo.idCamion);
            // catalogo(true) yields a list for a combo box: a "SELECCIONE" placeholder first, then
            // only the active trucks.
            var combo = modelo.catalogo(true).ToList();
            Assert.Equal("SELECCIONE", combo[0].descripcion);
            Assert.True(combo.Any(c => c.idCamion == id) && !combo.Any(c => c.idCamion == inactivo.idCamion));
        }

        [Fact]
        public void camionSeCopiaALaWebSoloConSusParametros()
        {
            var camion = new Camion { codigoInterno = codigo() };
            // Only this save runs with both internet parameters switched on. The second truck,
            // saved outside conParametros, must not appear on the web side.
            BaseDatos.conParametros(() => new CamionModelo().guardar(camion), Parametros.AFECTAR_INTERNET, Parametros.AFECTAR_INTERNET_CAMIONES);
            var sinCopia = new Camion();
            new CamionModelo().guardar(sinCopia);
            var enWeb = new CamionModelo { tipoConexion = web };
            Assert.True(enWeb.camionPorId(camion.idCamion) != null && enWeb.camionPorId(sinCopia.idCamion) == null);
        }

        [Fact]
        public void camionMigradoSeDescargaUnaSolaVez()
        {
            var modelo = new CamionModelo();
            var camion = new Camion { idCamion = numero(), codigoInterno = codigo() };
            // Two downloads with INSERTADO: the second must not overwrite the first, so the
            // description stays null.
            modelo.guardaMigradoDescargado(camion, TipoMovimiento.INSERTADO);
            camion.descripcion = "Migrado";
            camion.movimientoSucursal = new MovimientoSucursal();
            modelo.guardaMigradoDescargado(camion, TipoMovimiento.INSERTADO);
            Assert.Null(modelo.camionPorId(camion.idCamion).descripcion);
            // The stored row changes only when the download comes as Modificar and carries this
            // movement status.
            camion.movimientoSucursal = new MovimientoSucursal { estatus = 2 };
            modelo.guardaMigradoDescargado(camion, TipoMovimiento.Modificar);
            Assert.Equal("Migrado", modelo.camionPorId(camion.idCamion).descripcion);
        }

        [Fact]
        public void refaccionesDeCamionYDeServicioConCantidades()
        {
            var camiones = new CamionModelo();
            var refacciones = new RefaccionModelo();
            var camion = new Camion { codigoInterno = codigo() };
            camiones.guardar(camion);
            var refaccion = new Refaccion { codigo = codigo(), descripcion = "Balata" };
            // The category row is inserted directly, and LAST_INSERT_ID gives its id. The
            // assignment relies on Refaccion already holding a categoriaRefaccion object.
            refaccion.categoriaRefaccion.idCategoriaRefaccion = sql("INSERT INTO CategoriaRefaccion (descripcion) VALUES ('Frenos')");
            refacciones.guardar(refaccion);
            // Passing 0 as the own id reports the code as taken. Passing the part's own id
            // excludes its row, so the part does not clash with itself.
            Assert.True(refacciones.validarCodigoExistente(refaccion.codigo, 0));
            Assert.False(refacciones.validarCodigoExistente(refaccion.codigo, refaccion.idRefaccion));
            Assert.Contains(refacciones.categoriaRefaccion(), c => c.idCategoriaRefaccion == refacciones.refaccionPorId(refaccion.idRefaccion).categoriaRefaccion.idCategoriaRefaccion);
            Assert.Contains(refacciones.catalogo(), r => r.idRefaccion == refaccion.idRefaccion);
            // The filtered catalogue is expected to leave out this new part, while the full one
            // lists it.
            Assert.DoesNotContain(refacciones.catalogo(true), r => r.idRefaccion == refaccion.idRefaccion);

            var deCamion = new CamionRefaccion { idCamion = camion.idCamion, idRefaccion = refaccion.idRefaccion, cantidad = 2 };
            // Adding, updating the quantity of, and deleting the truck-part link each return 1
            // here. After the update to 5, the single linked row reads back 5 units with the
            // part's description.
            Assert.Equal(1, camiones.guardarRefaccionCamion(deCamion));
            deCamion.cantidad = 5;
            Assert.Equal(1, camiones.actualizarCantidadCamionRefaccion(deCamion));
            var leida = Assert.Single(camiones.refaccionesCamion(camion.idCamion));
            Assert.Equal((5d, "Balata"), (leida.cantidad, leida.descripcion));
            Assert.Equal(1, camiones.eliminarCamionRefaccion(deCamion));
            Assert.False(camiones.existeCamionRefaccion(deCamion));

            var servicio = new CamionServicio { idCamion = camion.idCamion, fecha = hoy, costo = 100 };
            // Saving a service returns its id, and the second save after changing the cost returns
            // the same id, so cost 150 replaces 100 on one row.
            long idServicio = camiones.guardarServicioCamion(servicio);
            servicio.costo = 150;
            Assert.Equal(idServicio, camiones.guardarServicioCamion(servicio));
            Assert.Equal(150, camiones.obtenerServicioCamion(idServicio).costo);
            Assert.Single(camiones.serviciosCamion(camion.idCamion));
            // The service-part link repeats the truck-part cycle: quantity 1 updated to 4, read
            // back as 4, deleted, then no longer found.
            var deServicio = new RefaccionServicio { idServicioCamion = idServicio, idRefaccion = refaccion.idRefaccion, cantidad = 1 };
            refacciones.guardarRefaccionServicio(deServicio);
            deServicio.cantidad = 4;
            Assert.Equal(1, refacciones.actualizarCantidadServicioRefaccion(deServicio));
            Assert.Equal(4, Assert.Single(refacciones.refaccionesServicio(idServicio)).cantidad);
            Assert.Equal(1, refacciones.eliminarServicioRefaccion(deServicio));
            Assert.False(refacciones.validarRefaccionServicio(deServicio));
        }

        /// <summary>
        /// Builds a GENERA remission with a random id and consecutive number, trip 1, an empty
        /// address and an empty remission type, and saves it through RemisionModelo. The client is
        /// optional, and any products follow as params.
        /// </summary>
        static Remision nuevaRemision(long idSucursal, Cliente cliente = null, params ProductoRemision[] productos)
        {
            var remision = new Remision { accion = AccionesRemision.GENERA, productosRemision = productos, idRemision = numero(), consecutivo = numero(), fechaCreacion = DateTime.Now, sucursal = new Sucursal { idSucursal = idSucursal },
                tipo = new CatalogoTipoRemision(), flujo = new FlujoRemision { numeroViaje = 1 }, cliente = cliente, domicilio = new Domicilio() };
            new RemisionModelo().guardar(remision);
            return remision;
        }

        static long salidas(Envio envio)
        {
            return sql("SELECT SUM(cantidad) FROM AjustesAlmacen WHERE concepto = 'FRENTE' AND idProducto = @idProducto", envio.productosEnvio[0]);
        }

        /// <summary>
        /// Each shipment carries one product with a random id and 3 units, starts as ENVIADO on
        /// trip 1, and has no id until a model saves it.
        /// </summary>
        static Envio nuevoEnvio(Remision remision, TipoEnvio tipo, long destino)
        {
            return new Envio
            {
                remision = remision, tipo = tipo, estatus = FlujoPedido.ENVIADO, numeroViaje = 1, fechaCreacion = DateTime.Now,
                sucursalDestino = new Sucursal { idSucursal = destino },
                productosEnvio = new List<ProductoEnvio> { new ProductoEnvio { idProducto = numero(), cantidadEnviar = 3 } }
            };
        }

        /// <summary>
        /// The remission is issued at branch destino + 1, so origin and destination always differ.
        /// enviarParaCobro must return the new id and also set it on the envio object.
        /// </summary>
        static Envio enviadoACobro(long destino)
        {
            var envio = nuevoEnvio(nuevaRemision(destino + 1), TipoEnvio.COBRO, destino);
            Assert.True(new EnvioModelo().enviarParaCobro(envio) == envio.idEnvio && envio.idEnvio > 0);
            return envio;
        }

        [Fact]
        public void envioACobroSeCopiaALaWebSeConsultaYSeCobra()
        {
            long destino = numero();
            var envio = enviadoACobro(destino);
            var local = new EnvioModelo();
            var enWeb = new EnvioModelo(web);
            Assert.Equal(FlujoPedido.ENVIADO, enWeb.obtenerEstatusEnvio(envio.idEnvio));
            // Sending the same shipment for collection again returns the same id. The web sum
            // staying at 3 shows its products were not copied twice.
            Assert.Equal(envio.idEnvio, local.enviarParaCobro(envio));
            Assert.Equal(3, sql("SELECT SUM(cantidadEnviar) FROM ProductoEnvio WHERE idEnvio = @idEnvio", envio, web));
            var dto = new EnvioDTO { idRemision = envio.remision.idRemision, consecutivo = envio.remision.consecutivo, idSucursalOrigen = destino + 1 };
            // The pay branch comes back as text equal to the destination. Changing only the type
            // to NORMAL finds nothing, so the search filters by shipment type.
            Assert.Equal(destino.ToString(), Assert.Single(local.buscarEnvioExistente(dto)).idSucursalPago);
            dto.tipo = TipoEnvio.NORMAL;
            Assert.Empty(local.buscarEnvioExistente(dto));
            Assert.Single(filas(local.buscarEnviosCobro(destino, hoy, hoy)));
            Assert.Single(local.pedidosRecibidos(destino, hoy, hoy));
            Assert.Single(local.pedidosEnviados(destino + 1, hoy, hoy, false, envio.remision.consecutivo));
            var remisionWeb = enWeb.buscarRemisionEnvio(new RemisionDTO { idRemision = envio.remision.idRemision });
            // On the web side, the remission keeps its origin branch and is read as CONTADO.
            Assert.Equal((destino + 1, EstatusVentas.CONTADO), (remisionWeb.sucursal.idSucursal, remisionWeb.estatus));

            envio.estatus = FlujoPedido.PorFacturar;
            // A payment-status change made locally must show up on the web side.
            Assert.True(local.cambiarEstatusPago(envio));
            Assert.Equal(FlujoPedido.PorFacturar, enWeb.obtenerEstatusEnvio(envio.idEnvio));
            // Removing the collection fails for a branch other than the destination and succeeds
            // for the destination itself. Afterwards the web list of sent orders hides the
            // shipment unless the fourth argument is true.
            Assert.False(new EnvioModelo().cambiarEstatusPorEliminarEnvioCobro(envio, destino + 5, 1));
            Assert.True(new EnvioModelo().cambiarEstatusPorEliminarEnvioCobro(envio, destino, 1));
            Assert.Empty(enWeb.pedidosEnviados(destino + 1, hoy, hoy));
            Assert.Single(enWeb.pedidosEnviados(destino + 1, hoy, hoy, true));
        }

        [Fact]
        public void envioNormalSacaInventarioSeCopiaALaWebYAlReenviarloRegresaElAnterior()
        {
            long vendido = numero();
            var generada = nuevaRemision(numero(), null, new ProductoRemision { idProducto = vendido, cantidad = 5 });
            // The remission is read back without its flow, so the generated flow is put back. Its
            // trip products share the shipment's list.
            var remision = new RemisionModelo().buscar(new RemisionDTO { idRemision = generada.idRemision, soloRemision = true });
            remision.flujo = generada.flujo;
            var envio = nuevoEnvio(remision, TipoEnvio.NORMAL, 7);
            envio.viajesMultiples = true;
            remision.flujo.productosViaje = envio.productosEnvio;
            long id = new EnvioModelo().guardar(envio);
            // Shipping 3 units must leave a FRENTE adjustment of -3. The 5 sold units put that
            // product's stock at -5, and one CodigoFactura row must exist for the remission.
            Assert.True(id > 0 && salidas(envio) == -3);
            Assert.Equal((-5d, 1L), (AlmacenPruebas.stock(vendido), sql("SELECT COUNT(*) FROM CodigoFactura WHERE idElemento = @idRemision", remision)));
            var enWeb = new EnvioModelo(web);
            Assert.Equal(FlujoPedido.ENVIADO, enWeb.obtenerEstatusEnvio(id));
            Assert.True(enWeb.buscarRemisionEnvio(new RemisionDTO { idRemision = remision.idRemision }).esFrente);
            var flujo = new RemisionModelo().obtenerFlujoRemision(remision.idRemision, 1, false);
            // The remission's flow for trip 1 must show the shipment as sent to branch 7, with its
            // single product at 3 units.
            Assert.Equal((FlujoPedido.ENVIADO, 7L, 3d), (flujo.estatus, flujo.idSucursalFrente, Assert.Single(flujo.productosViaje).cantidadEnviar));

            // Reshipping the same product, now 2 units, to branch 8: the first -3 is returned and
            // -2 taken, so the FRENTE sum goes from -3 to -2.
            var reenvio = nuevoEnvio(remision, TipoEnvio.NORMAL, 8);
            reenvio.productosEnvio[0].idProducto = envio.productosEnvio[0].idProducto;
            reenvio.productosEnvio[0].cantidadEnviar = 2;
            long idReenvio = new EnvioModelo().guardar(reenvio);
            Assert.True(idReenvio > id && salidas(envio) == -2);
            Assert.Equal(8, new RemisionModelo().obtenerFlujoRemision(remision.idRemision, 1, false).idSucursalFrente);
            // The web list for the origin branch and consecutive holds only the newer shipment.
            Assert.Equal(idReenvio, Assert.Single(enWeb.pedidosEnviados(remision.sucursal.idSucursal, hoy, hoy, false, remision.consecutivo)).idEnvio);
            var frentes = new ReporteModelo().reporteFrentes(new ReporteDTO { fechaInicio = hoy, fechaFin = hoy }).datos;
            Assert.Contains(frentes.Rows.Cast<DataRow>(), f => Convert.ToInt32(f["consecutivo"]) == remision.consecutivo);
        }

        [Fact]
        public void envioEnProcesoLlevaSusPagosALaWebYSeLeeConSuCliente()
        {
            var cliente = new Cliente { telefono = codigo(), persona = new Persona { idPersona = numero() }, movimientoSucursal = new MovimientoSucursal { descripcion = "Prueba" } };
            new ClienteModelo().guardarEmpleadoCliente(cliente, numero());
            var remision = nuevaRemision(numero(), cliente);
            remision.estatus = EstatusVentas.ENPROCESO;
            // The payment is made while the remission is in process. Saving the shipment below
            // must carry that payment to the web with its amount, EF abbreviation and in-process
            // status.
            new PagoModelo().pagar(new[] { new Pago { formaPago = new FormaPago { idFormaPago = 1 }, elemento = Elemento.REMISION, idElemento = remision.idRemision, monto = 50, fecha = DateTime.Now, abreviatura = "EF" } });
            var envio = nuevoEnvio(remision, TipoEnvio.NORMAL, 7);
            new EnvioModelo().guardar(envio);
            var pago = filas(new PagoModelo { tipoConexion = web }.pagosElemento(remision.idRemision)).Single();
            Assert.Equal((50d, (int)EstatusPago.ENPROCESO, "EF"), (pago["monto"], pago["estatus"], pago["abreviatura"]));

            var modelo = new EnvioModelo();
            // Shipment details must include the remission's client, checked by the random phone
            // number.
            Assert.Equal(cliente.telefono, modelo.obtenerInformacionEnvio(envio.idEnvio).remision.cliente.telefono);
            var dto = new EnvioDTO { consecutivo = remision.consecutivo, idSucursalOrigen = remision.sucursal.idSucursal, idSucursalDestino = 7 };
            Assert.Equal(EstatusVentas.ENPROCESO, modelo.obtenerEnvioPorConsecutivo(dto).remision.estatus);
        }

        [Fact]
        public void envioRecorreSusEstatusYRegresaEnElFlujo()
        {
            // Collection shipment to branch 1 from branch 2. The first print returns 1 and already
            // leaves -3 in FRENTE adjustments.
            var envio = enviadoACobro(1);
            var modelo = new EnvioModelo();
            Assert.Equal(1, modelo.cambiarEstatusImpreso(envio));
            Assert.Equal(-3, salidas(envio));
            // Each step pairs a status change with the status expected right after it, applied in
            // this order. The NO_ENTREGADO step sets the status on the object and then calls
            // cambiarEstatusEntregado, which must store NO_ENTREGADO.
            var pasos = new List<(Action<Envio>, FlujoPedido)>
            {
                (modelo.cambiarEstatusCargado, FlujoPedido.CARGADO), (modelo.cambiarEstatusProceso, FlujoPedido.EN_PROCESO),
                (modelo.cambiarEstatusBloqueo, FlujoPedido.BLOQUEADO), (modelo.cambiarEstatusEnRuta, FlujoPedido.EN_RUTA),
                (modelo.cambiarEstatusEntregado, FlujoPedido.ENTREGADO), (e => { e.estatus = FlujoPedido.NO_ENTREGADO; modelo.cambiarEstatusEntregado(e); }, FlujoPedido.NO_ENTREGADO),
                (modelo.cambiarEstatusCliente, FlujoPedido.CLIENTE)
            };
            foreach (var (cambio, estatus) in pasos)
            {
                cambio(envio);
                Assert.Equal(estatus, modelo.obtenerEstatusEnvio(envio.idEnvio));
            }
            // After the full walk, the FRENTE sum for the product is back to 0, and a second print
            // returns 0.
            Assert.Equal(0, salidas(envio));
            Assert.Equal(0, modelo.cambiarEstatusImpreso(envio));
            // Sending the flow back to ENVIADO returns 1 and must leave the shipment in that
            // status again.
            Assert.Equal(1, modelo.regresarFlujoRemisiones(envio.idEnvio, FlujoPedido.ENVIADO));
            Assert.Equal(FlujoPedido.ENVIADO, modelo.obtenerEstatusEnvio(envio.idEnvio));
        }

        [Fact]
        public void viajesImpresionesEliminacionYEnvioFaltanteEnLaWeb()
        {
            var envio = enviadoACobro(1);
            var modelo = new EnvioModelo();
            long idRemision = envio.remision.idRemision;
            // Copying the shipment to trip 2 raises the remission's trip count to 2.
            Assert.Equal(1, modelo.replicarEnvioViaje(envio.idEnvio, idRemision, 2, true));
            Assert.Equal(2, modelo.numeroViajesActual(idRemision));
            // Two print updates: the second returns 1 and leaves numeroImpresion at 2.
            modelo.actualizarNumeroImpresionEnvioRemision(envio.idEnvio, idRemision);
            Assert.Equal(1, modelo.actualizarNumeroImpresionEnvioRemision(envio.idEnvio, idRemision));
            Assert.Equal(2, sql("SELECT numeroImpresion FROM Envio WHERE idEnvio = @idEnvio", envio));
            // Deleting the remission's collection shipments removes both trips, returns 2 and
            // drops the trip count to 0.
            Assert.Equal(2, modelo.eliminarEnvioExistente(idRemision, TipoEnvio.COBRO));
            Assert.Equal(0, modelo.numeroViajesActual(idRemision));

            var enWeb = new EnvioModelo(web);
            // The web copy is cleared first. With flags true/false the insert leaves no product
            // rows there; with false/true it leaves one.
            enWeb.eliminarEnvioExistente(idRemision, TipoEnvio.COBRO);
            enWeb.insertarEnvioValidacion(envio, true, false, web);
            Assert.Equal(0, sql("SELECT COUNT(*) FROM ProductoEnvio WHERE idEnvio = @idEnvio", envio, web));
            enWeb.insertarEnvioValidacion(envio, false, true, web);
            Assert.Equal(1, sql("SELECT COUNT(*) FROM ProductoEnvio WHERE idEnvio = @idEnvio", envio, web));

            // This shipment is inserted only into the local database. Looked up by consecutive and
            // destination 9, it is found with a null remission; with destination 8, nothing is
            // found.
            var soloLocal = nuevoEnvio(nuevaRemision(numero()), TipoEnvio.NORMAL, 9);
            modelo.insertarEnvioValidacion(soloLocal, true, false, TipoConexion.LOCAL);
            var dto = new EnvioDTO { consecutivo = soloLocal.remision.consecutivo, idSucursalOrigen = soloLocal.remision.sucursal.idSucursal, idSucursalDestino = 9 };
            var encontrado = modelo.obtenerEnvioPorConsecutivo(dto);
            Assert.True(encontrado.idEnvio == soloLocal.idEnvio && encontrado.remision == null);
            dto.idSucursalDestino = 8;
            Assert.Null(modelo.obtenerEnvioPorConsecutivo(dto));
        }

        [Fact]
        public void encuestaDeUnElementoSeGuardaValidaYReporta()
        {
            var modelo = new EncuestaModelo();
            var encuesta = new EncuestaElemento { tipoEncuesta = TipoEncuesta.OrdenTaller, idElemento = numero(), codigoElemento = codigo() };
            long idPregunta = sql("INSERT INTO PreguntaEncuesta (tipoEncuesta, pregunta) VALUES (2, '¿Reparado?')");
            // Reads this element's answer to the inserted question from the question list. Before
            // any save it is null.
            string respuesta() => modelo.listaPreguntas(TipoEncuesta.OrdenTaller, encuesta.idElemento).Single(p => p.idPreguntaEncuesta == idPregunta).respuesta;
            Assert.Null(respuesta());
            encuesta.respuestas.Add(new RespuestaEncuesta { idPreguntaEncuesta = idPregunta, respuesta = "Sí" });
            Assert.True(modelo.guardarPreguntaEncuesta(encuesta, "ENCUESTADOR"));
            Assert.Equal("Sí", respuesta());
            // After saving, validating by the element's code returns 1. The stored survey keeps
            // the user name and the question text with its answer.
            Assert.Equal(1, modelo.validarEncuesta(encuesta.codigoElemento, (int)TipoEncuesta.OrdenTaller));
            var guardada = modelo.obtenerEncuestaElemento(TipoEncuesta.OrdenTaller, encuesta.idElemento);
            Assert.Equal(("ENCUESTADOR", "¿Reparado?"), (guardada.usuario, Assert.Single(guardada.respuestas).pregunta));
            Assert.Single(filas(modelo.reporteEncuesta(hoy, hoy, TipoEncuesta.OrdenTaller)), r => (string)r["codigoElemento"] == encuesta.codigoElemento);
        }

        [Fact]
        public void codigoQrSeGeneraValidaUnaVezYSeOmite()
        {
            var modelo = new AccesoQrModelo();
            string vendedor = codigo();
            long id = numero();
            var areas = new List<string> { "REMISION" };
            // Builds a remission whose id doubles as its branch id, for the given trip. Each saved
            // trip adds a QR code pending for the seller.
            Remision remision(int viaje) => new Remision { idRemision = id, usuarioCreacion = vendedor, sucursal = new Sucursal { idSucursal = id }, flujo = new FlujoRemision { numeroViaje = viaje } };
            modelo.guardar(remision(1));
            // Pending codes are counted per area: one for REMISION, none for TRASPASO.
            Assert.Equal(1, modelo.cuantosCodigosPendientes(vendedor, id, "REMISION"));
            Assert.Equal(0, modelo.cuantosCodigosPendientes(vendedor, id, "TRASPASO"));
            Assert.Equal(1, modelo.guardarCodigo(id, 1, "CHECADOR"));
            var acceso = Assert.Single(modelo.listadoNotificaciones(vendedor, id, areas));
            // A code validates only once: the first call returns it as Validado, and a second call
            // returns null.
            Assert.Equal(EstatusQr.Validado, modelo.validacion(acceso).estatus);
            Assert.Null(modelo.validacion(acceso));
            modelo.guardar(remision(2));
            long idAccesoQr = modelo.listadoNotificaciones(vendedor, id, areas).Single().idAccesoQr;
            // Skipping a code under the wrong area changes nothing (0). Under its own area it
            // returns 1 and clears the pending list.
            Assert.Equal(0, modelo.omitirCodigo(idAccesoQr, "PORTERO", "TRASPASO"));
            Assert.Equal(1, modelo.omitirCodigo(idAccesoQr, "PORTERO", "REMISION"));
            Assert.Empty(modelo.listadoNotificaciones(vendedor, id, areas));
        }

        static OrdenTaller nuevaOrden(bool esRapido = false, EstatusOrdenTaller estatus = EstatusOrdenTaller.Registrada)
        {
            var orden = new OrdenTaller { descripcion = codigo(), fecha = DateTime.Now, esRapido = esRapido, estatus = estatus };
            // guardar returns the new id, and the id is stored on the order so callers can use it.
            orden.idOrdenTaller = new OrdenTallerModelo().guardar(orden);
            return orden;
        }

        [Fact]
        public void ordenTallerPasaPorSusEtapasYMueveElTaller()
        {
            var modelo = new OrdenTallerModelo();
            var orden = nuevaOrden();
            long id = orden.idOrdenTaller;
            var revision = new OrdenTallerRevision { idOrdenTaller = id };
            revision.idOrdenTallerRevision = modelo.guardarTallerRevision(revision);
            revision.comentarios = "Bomba";
            // Saving the revision again returns the same id, so comments are updated in place.
            Assert.Equal(revision.idOrdenTallerRevision, modelo.guardarTallerRevision(revision));
            Assert.Equal("Bomba", modelo.obtenerTallerRevision(id).comentarios);

            var enTaller = new OrdenTallerEnTaller { idOrdenTaller = id };
            Assert.True(modelo.guardarTallerEnTaller(enTaller, orden) > 0);
            Assert.NotNull(modelo.obtenerTallerEnTaller(id));
            // With the id set to long.MaxValue, the save returns 0 and the local EN_TALLER
            // movement count stays at 1.
            enTaller.idOrdenTallerEnTaller = long.MaxValue;
            Assert.Equal(0, modelo.guardarTallerEnTaller(enTaller, orden));
            Assert.Equal(1, sql("SELECT COUNT(*) FROM MovimientoTaller WHERE origen = 'EN_TALLER' AND idOrdenTaller = @id", new { id }));
            // The same step saved through a web model must leave exactly one EN_TALLER movement on
            // the web side.
            new OrdenTallerModelo { tipoConexion = web }.guardarTallerEnTaller(new OrdenTallerEnTaller { idOrdenTaller = id }, orden);
            Assert.Equal(1, sql("SELECT COUNT(*) FROM MovimientoTaller WHERE origen = 'EN_TALLER' AND idOrdenTaller = @id", new { id }, web));

            modelo.guardarTallerFinalizado(new OrdenTallerFinalizado { idOrdenTaller = id, comentarios = "Listo" });
            modelo.guardarTallerEntregado(new OrdenTallerEntregado { idOrdenTaller = id, usuario = "CLIENTE" });
            Assert.Equal(("Listo", "CLIENTE"), (modelo.obtenerTallerFinalizado(id).comentarios, modelo.obtenerTallerEntregado(id).usuario));
            // Advancing the flow to Entregada returns 1, and reading the flow back shows that
            // status.
            Assert.Equal(1, modelo.avanzarFlujo(new FlujoOrdenTaller { idOrdenTaller = id, estatus = EstatusOrdenTaller.Entregada }));
            Assert.Equal(EstatusOrdenTaller.Entregada, modelo.obtenerFlujoOrdenTaller(id).estatus);
        }

        [Fact]
        public void listasDeOrdenesFiltranRapidosYEntregados()
        {
            var modelo = new OrdenTallerModelo();
            var normal = nuevaOrden().idOrdenTaller;
            var rapida = nuevaOrden(true).idOrdenTaller;
            var entregada = nuevaOrden(false, EstatusOrdenTaller.Entregada).idOrdenTaller;
            // With the last flag left out, quick orders are excluded; with it true, the quick
            // order is listed.
            var sinRapidos = modelo.ordenes(0, hoy, hoy, false).Select(o => o.idOrdenTaller);
            Assert.True(sinRapidos.Contains(normal) && !sinRapidos.Contains(rapida));
            Assert.Contains(modelo.ordenes(0, hoy, hoy, false, true), o => o.idOrdenTaller == rapida);
            // The range is a year back, yet the pending list still holds today's normal order and
            // leaves out the delivered one. So with the fourth argument true, the expected result
            // does not depend on the dates.
            var pendientes = modelo.ordenes(0, hoy.AddYears(-1), hoy.AddYears(-1), true).Select(o => o.idOrdenTaller);
            Assert.True(pendientes.Contains(normal) && !pendientes.Contains(entregada));
            // A non-zero order id narrows the list to that single order.
            Assert.Single(modelo.ordenes(normal, hoy, hoy, false));
        }

        [Fact]
        public void fallasDelTallerSeGuardanBuscanYEliminan()
        {
            var modelo = new OrdenTallerModelo();
            var falla = new FallaGeneralTaller { codigo = codigo() };
            var otra = new FallaGeneralTaller { codigo = codigo() };
            modelo.guardarFallaTaller(otra);
            // Saving a fault returns 1 both when it is created and when its description is
            // changed.
            Assert.Equal(1, modelo.guardarFallaTaller(falla));
            falla.descripcion = "Frenos";
            Assert.Equal(1, modelo.guardarFallaTaller(falla));
            Assert.Equal("Frenos", Assert.Single(modelo.fallasTaller(falla.codigo)).descripcion);
            // Several codes can be passed together, and each matching fault is returned.
            Assert.Equal(2, modelo.fallasTaller(falla.codigo, otra.codigo).Count);
            // The fault is deleted using the object found by its code, and afterwards the code
            // finds nothing.
            Assert.Equal(1, modelo.eliminarFallaTaller(modelo.fallaPorCodigo(falla.codigo)));
            Assert.Null(modelo.fallaPorCodigo(falla.codigo));
        }

        [Fact]
        public void reporteLogisticoSeAsignaAUnaOrdenYSeListaPorEstatus()
        {
            var modelo = new OrdenTallerModelo();
            int id = (int)nuevaOrden().idOrdenTaller;
            var reporte = modelo.guardarReporteLogisticaTaller(new ReporteLogisticaTaller { fecha = DateTime.Now, chofer = "JUAN" });
            Assert.Equal("JUAN", modelo.obtenerReporteLogisticaTaller((int)reporte.idReporteLogisticaTaller).chofer);
            // Before assignment the order has no logistics report. After asignarOrdenTaller
            // returns 1 it has one. Passing 0 as the order id lists every report in the range.
            Assert.Empty(modelo.ordenesLogisticaTaller(id, hoy, hoy));
            Assert.Equal(1, modelo.asignarOrdenTaller(id, reporte));
            Assert.Single(modelo.ordenesLogisticaTaller(id, hoy, hoy));
            Assert.Contains(modelo.ordenesLogisticaTaller(0, hoy, hoy), r => r.chofer == "JUAN");
            // The workshop-order table for Registrada orders must show the assigned driver on this
            // order's row.
            Assert.Equal("JUAN", filas(modelo.ordenesTaller(hoy, hoy, EstatusOrdenTaller.Registrada)).Single(r => (long)r["idOrdenTaller"] == id)["chofer"]);
        }

        [Fact]
        public void ajustesDelTallerRegistranOrdenSurtidaYUsoInterno()
        {
            long producto = numero();
            var ordenes = new OrdenModelo();
            var orden = new Orden { sucursal = new Sucursal { idSucursal = numero() }, tipoOrden = TipoOrden.tipoWorkOrder };
            // A work order asks for 4 units of a random product. It is read back and supplied with
            // 3 of them.
            orden.productos.Add(new ProductoOrden { idProducto = producto, cantidad = 4 });
            var leida = ordenes.buscar(ordenes.guardar(orden));
            leida.productos.Single().cantidadSurtida = 3;
            Assert.True(ordenes.surtir(leida) > 0);
            var usos = new UsoInternoModelo();
            // An internal use takes 2 units out of the workshop.
            long idUso = usos.guardar(new UsoInterno { tipo = TipoUsoInterno.SacarMaterialDelTaller, productosAlmacen = { new ProductoAlmacen { idProducto = producto, cantidad = 2 } } });
            Func<long> enTaller = () => sql("SELECT SUM(cantidad) FROM MovimientoTaller WHERE idProducto = @producto", new { producto });
            // Workshop movements for the product must sum to 1: the 3 supplied minus the 2 taken
            // out.
            Assert.Equal(1, enTaller());
            // Cancelling the internal use returns 1 and puts the 2 units back, so the sum returns
            // to 3.
            Assert.Equal(1, usos.cancelarUsoInterno(usos.buscar((int)idUso, TipoUsoInterno.SacarMaterialDelTaller)));
            Assert.Equal(3, enTaller());
        }
    }
}
