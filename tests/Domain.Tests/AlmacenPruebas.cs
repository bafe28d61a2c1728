/*
 * Integration tests that run the warehouse and document models against real databases and then
 * read the resulting stock straight from the Existencia table. The static constructor prepares the
 * WEB and remote connections before any test runs. The stock helper sums existencia through a
 * small RepositorioBase subclass. Every test draws fresh product, branch and document ids from
 * codigo(), so rows left by earlier runs do not change the sums. Most tests save a document,
 * repeat or modify the save, then cancel it, checking that stock moves once and returns to zero.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Repositories;
using Domain.Models;
using Xunit;

namespace Domain.Tests
{
    public class AlmacenPruebas
    {
        /// <summary>
        /// Runs once, before the first test in the class, so tests that switch a model to
        /// TipoConexion.WEB or BaseDatosRemota find those connections prepared.
        /// </summary>
        static AlmacenPruebas()
        {
            BaseDatos.preparar(TipoConexion.WEB, TipoConexion.BaseDatosRemota);
        }

        /// <summary>
        /// Subclasses RepositorioBase only to reach its inherited primero&lt;T&gt;, so tests can
        /// read a single value with raw SQL without going through any model.
        /// </summary>
        class Consulta : RepositorioBase
        {
            public T valor<T>(string sql, object parametros, TipoConexion tipoConexion = TipoConexion.LOCAL)
            {
                return primero<T>(sql, parametros, tipoConexion);
            }
        }

        /// <summary>
        /// COALESCE turns a product with no Existencia rows into 0 instead of null. An idSucursal
        /// of 0 disables the branch filter: after a ticket of 2, stock(p) sums every branch and
        /// gives -2, while stock(p, s) reads branch s only.
        /// </summary>
        internal static double stock(long idProducto, long idSucursal = 0, TipoConexion tipoConexion = TipoConexion.LOCAL)
        {
            return new Consulta().valor<double>("SELECT COALESCE(SUM(existencia), 0) FROM Existencia WHERE idProducto = @idProducto AND (@idSucursal = 0 OR idSucursal = @idSucursal)",
                new { idProducto, idSucursal }, tipoConexion);
        }

        /// <summary>
        /// One shared model instance serves every test that posts warehouse movements directly.
        /// </summary>
        static readonly AjustesAlmacenModelo almacen = new AjustesAlmacenModelo();

        /// <summary>
        /// Seeding each Random from a new Guid hash keeps back-to-back calls from returning the
        /// same value. The range 1,000,000 up to int.MaxValue - 1 keeps ids far from small existing
        /// ones; a collision is unlikely but possible.
        /// </summary>
        static int codigo()
        {
            return new Random(Guid.NewGuid().GetHashCode()).Next(1000000, int.MaxValue);
        }

        /// <summary>
        /// Builds a one-line product list for documents that carry a productosAlmacen list.
        /// </summary>
        static List<ProductoAlmacen> productos(long idProducto, double cantidad)
        {
            return new List<ProductoAlmacen> { new ProductoAlmacen { idProducto = idProducto, cantidad = cantidad } };
        }

        [Fact]
        public void ajusteYConteoFijanLaExistencia()
        {
            long producto = codigo(), sucursal = codigo();
            var ajuste = new AjustesAlmacen { concepto = "ENTRADA", idSucursal = sucursal, idProducto = producto, cantidad = 5 };
            Assert.True(almacen.guardar(ajuste) > 0);
            Assert.Equal(5, ajuste.existencia);

            Assert.Equal(1, almacen.guardarMovimientosAjustesAlmacen(new AjustesAlmacen { idSucursal = sucursal, idProducto = producto, existencia = 3 }));
            Assert.Equal(3, stock(producto, sucursal));
        }

        [Fact]
        public void ticketYDevolucionSeReviertenAlCancelar()
        {
            long producto = codigo();
            var ticket = new TicketDTO { idTicket = codigo() };
            var productosTicket = new[] { new ProductoTicket { idProducto = producto, cantidad = 2 } };
            Assert.Equal(1, almacen.guardarMovimientosTicket(ticket, productosTicket));
            Assert.Equal(-2, stock(producto));
            almacen.guardarMovimientosTicket(ticket, productosTicket);
            Assert.Equal(0, stock(producto));

            var devolucion = new Devolucion { idDevolucion = codigo(), productos = { new ProductoDevolucion { idProducto = producto, cantidad = 4 } } };
            almacen.guardarMovimientosDevolucion(devolucion);
            Assert.Equal(4, stock(producto));
            almacen.guardarMovimientosDevolucion(devolucion);
            Assert.Equal(0, stock(producto));
        }

        [Fact]
        public void remisionModificadaNoEntregadaYCancelada()
        {
            long producto = codigo();
            var remision = new RemisionDTO { idRemision = codigo() };
            almacen.guardarMovimientosRemision(remision, new[] { new ProductoRemision { idProducto = producto, cantidad = 3 } });
            Assert.Equal(-3, stock(producto));

            almacen.guardarMovimientosRemision(remision, new[] { new ProductoRemision { idProducto = producto, cantidad = 5 } }, true);
            Assert.Equal(-5, stock(producto));

            almacen.guardarMovimientosRemisionNoEntregado(remision, new[] { new ProductoEnvio { idProducto = producto, cantidadEnviar = 2 } }, true);
            Assert.Equal(-3, stock(producto));

            almacen.guardarMovimientosRemision(remision, new ProductoRemision[0]);
            Assert.Equal(0, stock(producto));
        }

        [Fact]
        public void frenteSaleUnaVezYRegresaCancelado()
        {
            long producto = codigo();
            var envio = new Envio { idEnvio = codigo(), productosEnvio = new List<ProductoEnvio> { new ProductoEnvio { idProducto = producto, cantidadEnviar = 6 } } };
            almacen.guardarMovimientosFrente(envio);
            Assert.Equal(0, almacen.guardarMovimientosFrente(envio));
            Assert.Equal(-6, stock(producto));
            envio.estatus = FlujoPedido.CANCELADO;
            almacen.guardarMovimientosFrente(envio);
            Assert.Equal(0, stock(producto));

            // A new id is needed for the return, because the id just used already has its
            // movements.
            envio.idEnvio = codigo();
            almacen.guardarMovimientosFrente(envio, TipoEnvio.Devolucion);
            Assert.Equal(6, stock(producto));
        }

        [Fact]
        public void ordenSurtidaYQuitarSurtidoPorTipo()
        {
            foreach (var tipo in new[] { TipoOrden.tipoWorkOrder, TipoOrden.UNIFORME })
            {
                long producto = codigo();
                var orden = new Orden { idOrden = codigo(), tipoOrden = tipo, sucursal = new Sucursal { idSucursal = codigo() }, productos = { new ProductoOrden { idProducto = producto, cantidadSurtida = 10 } } };
                almacen.guardarMovimientosOrdenSurtida(orden);
                Assert.Equal(10, stock(producto, orden.sucursal.idSucursal));
                Assert.Equal(1, almacen.guardarMovimientosOrdenQuitarSurtido(orden));
                Assert.Equal(0, stock(producto));
            }
        }

        [Fact]
        public void documentosQueMuevenUnaVezYSusContrarios()
        {
            long producto = codigo();
            var consumo = new Consumo { idConsumo = codigo(), productos = new List<ProductoConsumo> { new ProductoConsumo { idProducto = producto, cantidad = 1 } } };
            var adquisicion = new AdquisicionEmpleado { idAdquisicionEmpleado = codigo(), productosAlmacen = productos(producto, 2) };
            var produccion = new Produccion { idProduccion = codigo(), idProducto = producto, cantidad = 10 };
            for (int i = 0; i < 2; i++)
            {
                almacen.guardarMovimientosConsumo(consumo);
                almacen.guardarMovimientosAdquisicion(adquisicion);
                almacen.guardarMovimientosProduccion(produccion);
            }
            Assert.Equal(7, stock(producto));

            Assert.Equal(2, almacen.guardarMovimientosContrarios(new List<MovimientoContrarioDTO> {
                new MovimientoContrarioDTO { concepto = "CONSUMO", idOrigen = consumo.idConsumo },
                new MovimientoContrarioDTO { concepto = "PRODUCCION", idOrigen = produccion.idProduccion } }));
            Assert.Equal(-2, stock(producto));
        }

        [Fact]
        public void valeGuardaSuMovimientoYSaleUnaVez()
        {
            var modelo = new ValeModelo();
            long producto = codigo(), origen = codigo();
            string referencia = "V-" + codigo();
            var vale = new Vale { referencia = referencia, idOrigen = origen, monto = 150, movimientoSucursal = new MovimientoSucursal(), productosAlmacen = productos(producto, 3) };
            // Saving writes the new id back into both the vale and its movimientoSucursal, and
            // takes the 3 units out.
            long id = modelo.guardar(vale);
            Assert.Equal(id, vale.idVale);
            Assert.Equal(id, vale.movimientoSucursal.idEntidad);
            Assert.Equal(-3, stock(producto));

            // Saving again as Pagado keeps the same id and must not take the 3 units out a second
            // time.
            var pagado = modelo.buscarPorReferencia(referencia);
            pagado.estatus = EstatusMovimientoFinanciero.Pagado;
            pagado.comentarioEstatus = "PAGO";
            pagado.movimientoSucursal = new MovimientoSucursal();
            Assert.Equal(id, modelo.guardar(pagado));
            Assert.Equal(-3, stock(producto));

            Assert.Equal("PAGO", modelo.valePorId(id).comentarioEstatus);
            Assert.Equal(id, modelo.buscar(new Vale { idVale = id }).idVale);
            Assert.True(modelo.validarValeExistente(origen));
            Assert.Equal(id, modelo.validarValeExistente(origen, OrigenMovimientoFinanciero.REMISION).idVale);
        }

        [Fact]
        public void valeMigradoLlegaALaBaseWeb()
        {
            // The vale is first created through the local model so that it has an id to copy
            // under.
            var local = new ValeModelo();
            var vale = new Vale { referencia = "W-" + codigo(), monto = 80, movimientoSucursal = new MovimientoSucursal() };
            long id = local.guardar(vale);
            var web = new ValeModelo { tipoConexion = TipoConexion.WEB };
            vale.movimientoSucursal = new MovimientoSucursal { estatus = 2 };
            // A fresh MovimientoSucursal is set before each migration call.
            web.guardaMigradoDescargado(vale, TipoMovimiento.Registrar);
            Assert.Equal(vale.referencia, web.valePorId(id).referencia);

            vale.monto = 90;
            vale.movimientoSucursal = new MovimientoSucursal { estatus = 2 };
            // Registrar on an id that already exists in the web database keeps the stored 80; only
            // Modificar changes it to 90.
            web.guardaMigradoDescargado(vale, TipoMovimiento.Registrar);
            Assert.Equal(80, web.valePorId(id).monto);
            vale.movimientoSucursal = new MovimientoSucursal { estatus = 2 };
            web.guardaMigradoDescargado(vale, TipoMovimiento.Modificar);
            Assert.Equal(90, web.valePorId(id).monto);
        }

        [Fact]
        public void faltanteRechazaClaveRepetidaYSeListaPorEstatus()
        {
            var modelo = new FaltanteModelo();
            // A random status makes the filtered list hold exactly this one row.
            string clave = "F" + codigo(), estatus = "E" + codigo();
            var faltante = new Faltante { clave = clave, descripcion = "Tornillo", cantidad = 4, estatus = "PENDIENTE" };
            long id = modelo.guardar(faltante);
            Assert.Equal(id, faltante.idFaltante);
            // The check ignores the record itself, so it reports false for the saved faltante and
            // true for another one with the same clave.
            Assert.False(modelo.validarExistente(faltante));
            Assert.True(modelo.validarExistente(new Faltante { clave = clave }));

            faltante.estatus = estatus;
            Assert.Equal(id, modelo.guardar(faltante));
            var tabla = modelo.listaFaltantes(estatus);
            Assert.Equal(1, tabla.Rows.Count);
            Assert.Equal(clave, tabla.Rows[0]["clave"]);
            Assert.Contains(modelo.listaFaltantes(), f => f.idFaltante == id && f.estatus == estatus);

            var empleado = new Empleado { codigo = "E" + codigo(), clavePersonal = "K" + codigo() };
            // The employee is first migrated so that the clavePersonal lookup has a row to find.
            new EmpleadoModelo().guardaMigradoDescargado(empleado, TipoMovimiento.AGREGAR);
            Assert.Equal(empleado.codigo, modelo.obtenerBuscarClavePersonal(empleado.clavePersonal));
        }

        [Fact]
        public void materialDaniadoSaleDelAlmacenYSeBusca()
        {
            var modelo = new MaterialDaniadoModelo();
            long producto = codigo(), origen = codigo(), sucursal = codigo();
            var material = new MaterialDaniado { idOrigen = origen, consecutivoOrigen = 7, cliente = "Ana", sucursalOrigen = new Sucursal { idSucursal = sucursal } };
            material.productosMaterialDaniado.Add(new ProductoMaterialDaniado { idProducto = producto, cantidadDaniada = 2, cantidadOrigen = 5, idSucursal = sucursal, renglon = 1 });
            // The first save returns 2 here. Branch stock drops by the damaged 2, not by the
            // origin quantity of 5.
            Assert.Equal(2, modelo.guardar(material));
            Assert.Equal(-2, stock(producto, sucursal));
            Assert.Equal(1, modelo.validarExistenciaMaterialDaniado(origen));

            var encontrado = modelo.buscarMaterialDaniado(new MaterialDaniado { idMaterialDaniado = material.idMaterialDaniado });
            Assert.Equal(sucursal, encontrado.sucursalOrigen.idSucursal);
            Assert.Single(encontrado.productosMaterialDaniado);
            // Changing the client and saving again keeps the same id; today's date range finds the
            // updated name.
            encontrado.cliente = "Ana Ruiz";
            Assert.Equal(material.idMaterialDaniado, modelo.guardar(encontrado));
            Assert.Contains(modelo.obtenerMaterialDaniado(DateTime.Today, DateTime.Today), m => m.idMaterialDaniado == material.idMaterialDaniado && m.cliente == "Ana Ruiz");
            // No remision has consecutivo -1, so the origin lookup gives null.
            Assert.Null(modelo.buscarOrigen(new MaterialDaniado { origen = OrigenRequisicion.REMISION, consecutivoOrigen = -1 }));
        }

        [Fact]
        public void origenRemisionLlenaRequisicionYMaterialDaniado()
        {
            var persona = new Persona { nombre = "Ana", apellidoPaterno = "Ruiz", apellidoMaterno = "Paz" };
            new PersonaModelo().guardaMigradoDescargado(persona, TipoMovimiento.altaELEMENTO);
            var cliente = new Cliente { persona = persona, movimientoSucursal = new MovimientoSucursal() };
            new ClienteModelo().guardarEmpleadoCliente(cliente, codigo());
            var remision = new Remision { accion = AccionesRemision.COTIZA, consecutivo = codigo(), cliente = cliente, sucursal = new Sucursal { idSucursal = 4 }, fechaCreacion = DateTime.Today,
                productosRemision = new List<ProductoRemision> { new ProductoRemision { idProducto = codigo(), cantidad = 6, precio = 10 } } };
            new RemisionModelo().guardar(remision);

            var requisicion = new RequisicionModelo().buscarOrigen(new Requisicion { origen = OrigenRequisicion.REMISION, consecutivoOrigen = remision.consecutivo });
            // The requisition built from the remision carries its id, the line quantity of 6 as
            // cantidadOrigen and the remision's branch 4.
            Assert.Equal((remision.idRemision, 6d, 4L), (requisicion.idOrigen, requisicion.productosRequisicion.Single().cantidadOrigen, requisicion.productosRequisicion[0].idSucursal));
            var material = new MaterialDaniadoModelo().buscarOrigen(new MaterialDaniado { origen = OrigenRequisicion.REMISION, consecutivoOrigen = remision.consecutivo });
            // The client name is assembled from the three name parts in order: "Ana Ruiz Paz".
            Assert.Equal((remision.idRemision, "Ana Ruiz Paz"), (material.idOrigen, material.cliente));
        }

        [Fact]
        public void usoInternoCanceladoRegresaUnaVez()
        {
            var modelo = new UsoInternoModelo();
            long producto = codigo();
            var usoInterno = new UsoInterno { tipo = TipoUsoInterno.SurtirMaterial, idSucursal = codigo(), productosAlmacen = productos(producto, 3) };
            long id = modelo.guardar(usoInterno);
            Assert.Equal(-3, stock(producto));

            var encontrado = modelo.buscar((int)id, TipoUsoInterno.SurtirMaterial);
            Assert.Equal(3, encontrado.productosAlmacen.Single().cantidad);
            // The first cancel returns 1 and puts the 3 units back. A second cancel returns 0 and
            // changes nothing, so the units are not returned twice.
            Assert.Equal(1, modelo.cancelarUsoInterno(encontrado));
            Assert.Equal(0, stock(producto));
            Assert.Equal(0, modelo.cancelarUsoInterno(encontrado));
            Assert.Equal(0, stock(producto));

            long idTaller = modelo.guardar(new UsoInterno { tipo = TipoUsoInterno.SacarMaterialDelTaller, productosAlmacen = productos(producto, 1) });
            // The search filters by type, so the taller record is not found under SurtirMaterial.
            Assert.Null(modelo.buscar((int)idTaller, TipoUsoInterno.SurtirMaterial));
            Assert.Equal(1, modelo.cancelarUsoInterno(modelo.buscar((int)idTaller, TipoUsoInterno.SacarMaterialDelTaller)));
            // The taller record holds two MovimientoTaller rows after its save and its cancel, and
            // total stock is back at 0.
            Assert.Equal(2, new Consulta().valor<long>("SELECT COUNT(*) FROM MovimientoTaller WHERE origen = 'USO_INTERNO' AND idElemento = @idTaller", new { idTaller }));
            Assert.Equal(0, stock(producto));
        }

        [Fact]
        public void requisicionChoferEstatusEImpresion()
        {
            var modelo = new RequisicionModelo();
            long origen = codigo();
            var requisicion = new Requisicion { idOrigen = origen, consecutivoOrigen = 3, sucursalOrigen = new Sucursal { idSucursal = 1 }, sucursalDestino = new Sucursal { idSucursal = 2 }, estatus = FlujoPedido.NOINICIADO };
            requisicion.productosRequisicion.Add(new ProductoRequisicion { idProducto = codigo(), cantidadOrigen = 4, cantidadRequisicion = 2, renglon = 1 });
            // guardar returns the new id and also writes it into the requisition.
            int id = modelo.guardar(requisicion);
            Assert.Equal(id, requisicion.idRequisicion);

            requisicion.chofer = "Luis";
            Assert.Equal(1, modelo.asignarChofer(requisicion));
            Assert.Equal(1, modelo.actualizarNumeroImpresion(requisicion));
            var encontrada = modelo.buscarPorIdOrigen(origen);
            // The requisition was saved as NOINICIADO, yet after the driver is assigned and the
            // print counted it reads back as ENVIADO with one print.
            Assert.Equal(FlujoPedido.ENVIADO, encontrada.estatus);
            Assert.Equal("Luis", encontrada.chofer);
            Assert.Equal(1, encontrada.numeroImpresion);
            Assert.Equal(2, encontrada.sucursalDestino.idSucursal);

            encontrada.estatus = FlujoPedido.NOINICIADO;
            Assert.Equal(1, modelo.regresarEstatus(encontrada));
            encontrada = modelo.buscarRequisicion(new Requisicion { idRequisicion = id });
            encontrada.productosRequisicion[0].cantidadRequisicion = 4;
            // After the status goes back, saving the requisition again clears the driver and
            // replaces the line quantity with 4.
            Assert.Equal(id, modelo.guardar(encontrada));
            encontrada = modelo.buscarRequisicion(encontrada);
            Assert.Null(encontrada.chofer);
            Assert.Equal(4, encontrada.productosRequisicion.Single().cantidadRequisicion);
            Assert.Contains(modelo.obtenerRequisiciones(DateTime.Today, DateTime.Today), r => r.idRequisicion == id && r.estatus == FlujoPedido.NOINICIADO);

            requisicion = new Requisicion { origen = OrigenRequisicion.ENVIO, consecutivoOrigen = -1, sucursalOrigen = new Sucursal(), sucursalDestino = new Sucursal { idSucursal = codigo() } };
            // consecutivoOrigen -1 matches no shipment, so the lookup gives null.
            Assert.Null(modelo.buscarOrigen(requisicion));
            var errores = new StringWriter();
            var consola = Console.Error;
            // Errors are captured from Console.Error. The original writer is put back before the
            // asserts so that a failing assert does not leave the error stream redirected.
            Console.SetError(errores);
            // A 101-character driver name makes the save fail: guardar returns 0 and writes its
            // error message instead of throwing.
            requisicion.chofer = new string('x', 101);
            int guardada = modelo.guardar(requisicion);
            Console.SetError(consola);
            Assert.Equal(0, guardada);
            Assert.Contains("Requisiciones: Ocurrió un error al guardar", errores.ToString());
        }

        /// <summary>
        /// Builds a transfer that moves stock at once (GenerarTraspaso) between two fresh branches,
        /// with a fresh order number.
        /// </summary>
        static Traspaso traspaso(long producto, double cantidad)
        {
            return new Traspaso
            {
                accion = AccionesTraspaso.GenerarTraspaso, idSucursalOrigen = codigo(), idSucursalDestino = codigo(), numeroOrden = codigo(),
                productosTraspaso = new List<ProductoTraspaso> { new ProductoTraspaso { idProducto = producto, cantidad = cantidad } }
            };
        }

        [Fact]
        public void traspasoMueveEntreSucursalesYCancelado()
        {
            var modelo = new TraspasoModelo();
            long producto = codigo();
            var nuevo = traspaso(producto, 4);
            TraspasoDTO dto = modelo.guardar(nuevo);
            // A fresh origin branch has no earlier transfers, so the first consecutivo is 1. The 4
            // units leave the origin and enter the destination.
            Assert.Equal(1, dto.consecutivo);
            Assert.Equal(-4, stock(producto, nuevo.idSucursalOrigen));
            Assert.Equal(4, stock(producto, nuevo.idSucursalDestino));
            Assert.Equal(1, modelo.validarOrden(nuevo.numeroOrden, nuevo.idSucursalDestino));

            // Saving again must not move the 4 units a second time.
            modelo.guardar(nuevo);
            Assert.Equal(-4, stock(producto, nuevo.idSucursalOrigen));
            // A flow is registered before cancelling. The cancel then returns both branches to 0,
            // marks the flow Cancelado and frees the order number, so validarOrden reports 0.
            modelo.registrarFlujo(nuevo);
            nuevo.motivoCancelacion = "Error de captura";
            Assert.Equal(1, modelo.cancelar(nuevo, dto));
            Assert.Equal(0, stock(producto, nuevo.idSucursalOrigen));
            Assert.Equal(0, stock(producto, nuevo.idSucursalDestino));
            Assert.Equal(FlujoPedido.Cancelado, modelo.obtenerFlujosTraspaso(nuevo.idTraspaso).Single().estatus);
            Assert.Equal(0, modelo.validarOrden(nuevo.numeroOrden, nuevo.idSucursalDestino));

            var uniforme = new TraspasoDTO { idTraspaso = codigo(), idSucursalOrigen = codigo(), idSucursalDestino = codigo() };
            // The uniform movement is keyed by idUniforme. Destination stock for the same number
            // read as a product stays 0.
            almacen.guardarMovimientosTraspasoUniforme(uniforme, new[] { new UniformeTraspaso { idUniforme = producto, cantidad = 2 } });
            Assert.Equal(0, stock(producto, uniforme.idSucursalDestino));
        }

        [Fact]
        public void traspasoViajesChoferEImpresion()
        {
            var modelo = new TraspasoModelo();
            long producto = codigo();
            var nuevo = traspaso(producto, 1);
            // Creacion does not move stock, and the later save with 3 replaces the line of 1.
            nuevo.accion = AccionesTraspaso.Creacion;
            TraspasoDTO dto = modelo.guardar(nuevo);
            Assert.Equal(0, stock(producto));
            nuevo.productosTraspaso = new List<ProductoTraspaso> { new ProductoTraspaso { idProducto = producto, cantidad = 3 } };
            modelo.guardar(nuevo);

            var primero = modelo.registrarFlujo(nuevo);
            // Replicating with true adds a second trip marked as a shortage, so the trip count is
            // 2.
            var segundo = modelo.replicarFlujo(primero, true);
            Assert.Equal(2, modelo.numeroViajesActual(nuevo.idTraspaso));
            Assert.True(segundo.esFaltante);
            primero.estatus = FlujoPedido.ENVIADO;
            Assert.Equal(FlujoPedido.ENVIADO, modelo.updateFlujoTraspaso(primero).estatus);
            // Rolling trips back from trip 1 returns 2 and leaves one flow, NOINICIADO; trip 2 is
            // then gone.
            Assert.Equal(2, modelo.regresarFlujoTraspasos(nuevo.idTraspaso, FlujoPedido.NOINICIADO, 1));
            Assert.Equal(FlujoPedido.NOINICIADO, modelo.obtenerFlujosTraspaso(nuevo.idTraspaso).Single().estatus);
            // The transfer id and trip number are passed where a remision would go, so the sent
            // products show up on trip 1.
            new RemisionModelo().guardarProductosEnvioRemision(nuevo.idTraspaso, 1, new List<ProductoEnvio> { new ProductoEnvio { idProducto = producto, cantidad = 1, cantidadEnviar = 1 } });
            Assert.Contains(modelo.obtenerFlujoTraspaso(nuevo.idTraspaso, 1).productosViaje, p => p.idProducto == producto && p.cantidadEnviar == 1);
            Assert.Null(modelo.obtenerFlujoTraspaso(nuevo.idTraspaso, 2));

            nuevo.chofer = "Pedro";
            Assert.Equal(1, modelo.asignarChofer(nuevo));
            // Printing sets the print count to 1 and the status to ENVIADO. The transfer is then
            // found by consecutivo together with the origin branch.
            modelo.actualizarNumeroImpresion(nuevo.idTraspaso, "Caja 1", FlujoPedido.ENVIADO, 1);
            var encontrado = modelo.buscar(new TraspasoDTO { consecutivo = dto.consecutivo, idSucursalOrigen = nuevo.idSucursalOrigen });
            Assert.Equal("Pedro", encontrado.chofer);
            Assert.Equal(1, encontrado.numeroImpresion);
            Assert.Equal(FlujoPedido.ENVIADO, encontrado.estatus);
            Assert.Equal(3, encontrado.productosTraspaso.Single().cantidad);
            // Cancelling after the trips still returns the origin branch to 0.
            Assert.Equal(1, modelo.cancelar(encontrado, dto));
            Assert.Equal(0, stock(producto, nuevo.idSucursalOrigen));
        }
        [Fact]
        public void traspasoCopiadoALaBaseRemotaNoMueveExistencia()
        {
            long producto = codigo();
            var nuevo = traspaso(producto, 5);
            TraspasoDTO dto = new TraspasoModelo().guardar(nuevo);
            // The same transfer saved through the remote connection keeps its id and consecutivo.
            var remoto = new TraspasoModelo { tipoConexion = TipoConexion.BaseDatosRemota };
            Assert.Equal(dto.idTraspaso, remoto.guardar(nuevo).idTraspaso);

            var copia = remoto.buscar(new TraspasoDTO { idTraspaso = dto.idTraspaso });
            Assert.Equal(dto.consecutivo, copia.consecutivo);
            Assert.Single(copia.productosTraspaso);
            // The remote copy moves no stock, so the sum in the remote database stays 0.
            Assert.Equal(0, stock(producto, 0, TipoConexion.BaseDatosRemota));
        }
    }
}
