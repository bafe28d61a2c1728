/*
 * Integration tests for the product side of the system: products, suppliers, supplier–product
 * links, promotions, production orders, packages, count calendars and ABC classification. They run
 * against real MySQL databases, both through the local connection and the INTERNET connection. A
 * static constructor sets up database access once, and small factory helpers build entities keyed
 * by random codes so each run works with its own rows. Each test saves through a domain model,
 * reads the data back, edits or migrates it, and asserts on what the database then returns. The
 * only state shared between tests is the databases and the static login cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Common.Cache;
using Common.Catalogs;
using Common.Entities;
using Common.FacturacionCommon;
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
    public class ProductosPruebas
    {
        /// <summary>
        /// Runs once, before the first test of the class. The branch with id 1 is set only when the
        /// static login cache has none yet, so a branch already set by another test class is kept.
        /// </summary>
        static ProductosPruebas()
        {
            BaseDatos.preparar(TipoConexion.INTERNET);
            if (UsuarioLoginCache.sucursalActual == null)
                UsuarioLoginCache.sucursalActual = new Sucursal { idSucursal = 1 };
        }

        /// <summary>
        /// Seeding from a GUID hash keeps calls made close together from drawing the same numbers.
        /// The result lies in [1000000, int.MaxValue), so every code built from it has at least
        /// seven digits.
        /// </summary>
        static long unico()
        {
            return new Random(Guid.NewGuid().GetHashCode()).Next(1000000, int.MaxValue);
        }

        /// <summary>
        /// Tests attach a fresh movement before every later save of the same entity. They pass
        /// estatus 2 before each guaraMigradoDescargado call and for package saves.
        /// </summary>
        static MovimientoSucursal movimiento(int estatus = 0)
        {
            return new MovimientoSucursal { descripcion = "Prueba", usuarioCreacion = "PRUEBA", fechaCreacion = DateTime.Now, fechaModificacion = DateTime.Now, estatus = estatus };
        }

        /// <summary>
        /// All three codes and the description share one random number. Sale price is 20 and branch
        /// stock is 10, and both later assertions rely on them. The parameters exist for the ABC
        /// test, which needs two products with different purchase prices in one private branch.
        /// </summary>
        static Producto producto(double precioCompra = 10, long idSucursal = 1, bool activo = true)
        {
            long codigo = unico();
            return new Producto
            {
                codigoInterno = "PI" + codigo, codigoBarra = "CB" + codigo, descripcion = "Producto " + codigo, precioVenta = 20, precioCompra = precioCompra,
                activo = activo, fechaModificacion = DateTime.Now, unidad = new CfdiUnidad { idUnidad = 1 },
                productoSucursal = new ProductoSucursal { idSucursal = idSucursal, existencia = 10 }, movimientoSucursal = movimiento()
            };
        }

        /// <summary>
        /// Returns the id from guardar. Several tests later read p.idProducto, so they depend on
        /// guardar also writing the new id back into the entity.
        /// </summary>
        static long guardado(Producto p)
        {
            return new ProductoModelo().guardar(p);
        }

        /// <summary>
        /// Returns the saved entity rather than an id, so callers read idProveedor from it. The
        /// single address is what the edit test checks after reading the supplier back.
        /// </summary>
        static Proveedor proveedor(bool activo = true)
        {
            var persona = new Persona { nombre = "Proveedor" };
            persona.domicilios.Add(new Domicilio { calle = "Norte", numeroExterior = "1" });
            var proveedor = new Proveedor { persona = persona, activo = activo, movimientoSucursal = movimiento() };
            new ProveedorModelo().guardar(proveedor);
            return proveedor;
        }

        /// <summary>
        /// guardar runs inside conParametros with AFECTAR_INTERNET plus the given parameter
        /// switched on. Its result is captured in a local and read once conParametros returns.
        /// </summary>
        static T conCopiaWeb<T>(string parametro, Func<T> guardar)
        {
            T resultado = default(T);
            BaseDatos.conParametros(() => resultado = guardar(), Parametros.AFECTAR_INTERNET, parametro);
            return resultado;
        }

        /// <summary>
        /// The product and line ids are not checked against saved rows, which is why the promotion
        /// tests can use random numbers for them.
        /// </summary>
        static Promocion promocion(long productoBase, DateTime inicio, DateTime fin, long idLinea = 0)
        {
            return new Promocion { productoBase = productoBase, idLinea = idLinea, fechaInicio = inicio, fechaFin = fin, activo = true, movimientoSucursal = movimiento() };
        }

        [Fact]
        public void productoSeGuardaBuscaYEdita()
        {
            var modelo = new ProductoModelo();
            var p = producto();
            // The second search is expected to report the code as absent even though it was just
            // saved, so the boolean argument changes the answer for the same code.
            long id = modelo.guardar(p);
            Assert.True(modelo.buscarProductoCodigo(p.codigoInterno, true));
            Assert.False(modelo.buscarProductoCodigo(p.codigoInterno, false));

            p.descripcion = "Editado";
            p.productoSucursal.existencia = 4;
            p.movimientoSucursal = movimiento();
            // Saving an entity that already has an id updates it and returns the same id instead
            // of inserting a new row.
            Assert.Equal(id, modelo.guardar(p));
            var leido = modelo.productoPorId(id, 1);
            Assert.Equal("Editado", leido.descripcion);
            Assert.Equal(4, leido.productoSucursal.existencia);
        }

        [Fact]
        public void productoVentaCuentaSusPromocionesVigentes()
        {
            var p = producto();
            long id = guardado(p);
            var modelo = new ProductoModelo();
            // A new product starts with no promotions. The promotion saved next runs from
            // yesterday to tomorrow, so it counts as current today.
            Assert.Equal(0, modelo.productoVenta(p.codigoBarra).cuantasPromociones);
            new PromocionModelo().guardar(promocion(id, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)));
            // The count is read by barcode before and by internal code after, so productoVenta
            // accepts either code.
            Assert.Equal(1, modelo.productoVenta(p.codigoInterno).cuantasPromociones);
        }

        [Fact]
        public void preciosPesoYContpaqiSeActualizanYLaValidacionSenalaPreciosBajos()
        {
            var modelo = new ProductoModelo();
            long id = guardado(producto());
            long correcto = guardado(producto());
            // Only the 8 is checked later, as the sale price. The 9 is not asserted anywhere.
            modelo.actualizarPrecioProducto(id, 8, 9, movimiento(), DateTime.Now);
            modelo.actualizarPrecioCompraProducto(id, 12, movimiento());
            modelo.actualizarPesoProducto(id, 2.5, movimiento());
            var p = modelo.productoPorId(id, 1);
            p.unidad.idUnidad = 7;
            p.movimientoSucursal = movimiento();
            // 1 is the expected number of rows updated for the product after its unit is changed
            // to 7.
            Assert.Equal(1, modelo.actualizarProductoContpaqi(p));

            p = modelo.productoPorId(id, 1);
            // Both arrays are double[], so the unit id is compared as a number after implicit
            // conversion.
            Assert.Equal(new[] { 8, 12, 2.5, 7 }, new[] { p.precioVenta, p.precioCompra, p.peso, p.unidad.idUnidad });
            // Only the edited product is flagged: its sale price of 8 is now below its purchase
            // price of 12. The control product keeps 20 over 10 and is left out.
            Assert.Equal(id, modelo.validacionPrecios(new List<string> { id.ToString(), correcto.ToString() }).Single().idProducto);
        }

        [Fact]
        public void catalogosEsComboSoloLlevanActivos()
        {
            long inactivo = guardado(producto(activo: false));
            var modelo = new ProductoModelo();
            // catalogo(false) lists inactive products and catalogo(true) hides them.
            Assert.Contains(modelo.catalogo(false), c => c.idProducto == inactivo);
            Assert.DoesNotContain(modelo.catalogo(true), c => c.idProducto == inactivo);

            var disponibilidad = new DisponibilidadProductoModelo();
            var baja = new DisponibilidadProducto { descripcion = "Baja", activo = true };
            int id = disponibilidad.guardar(baja);
            baja.activo = false;
            // Saving the same object again, now deactivated, returns its existing id.
            Assert.Equal(id, disponibilidad.guardar(baja));
            // catalogo() with no argument is expected to include inactive entries, like
            // catalogo(false) for products.
            Assert.Contains(disponibilidad.catalogo(), d => d.idDisponibilidadProducto == id && !d.activo);
            Assert.DoesNotContain(disponibilidad.catalogo(true), d => d.idDisponibilidadProducto == id);
        }

        [Fact]
        public void comentariosYEntregasPendientesDelProducto()
        {
            var modelo = new ProductoModelo();
            long id = guardado(producto());
            long idComentario = modelo.guardarComentarioProducto(new ComentarioProducto { idProducto = id, comentario = "Frágil", fecha = DateTime.Now });
            Assert.Equal("Frágil", modelo.comentariosProducto(id).Single().comentario);
            // 1 is the number of comments deleted.
            Assert.Equal(1, modelo.eliminarComentarioProducto(idComentario));
            Assert.Empty(modelo.comentariosProducto(id));

            var remisiones = new RemisionModelo();
            // Three GENERA remissions for the same product with quantities 3, 5 and 7. The
            // quantity-5 one is then marked delivered, and the quantity-7 one gets a shipment of 2
            // units.
            var ventas = new[] { 3, 5, 7 }.Select(c => new Remision { accion = AccionesRemision.GENERA, sucursal = UsuarioLoginCache.sucursalActual, tipo = new CatalogoTipoRemision(),
                fechaCreacion = DateTime.Today, productosRemision = new List<ProductoRemision> { new ProductoRemision { idProducto = id, cantidad = c } } }).ToList();
            ventas.ForEach(r => remisiones.guardar(r));
            remisiones.updateFlujoPedido(new FlujoRemision { idRemision = ventas[1].idRemision, estatus = FlujoPedido.ENTREGADO });
            var envio = new Envio { remision = ventas[2], tipo = TipoEnvio.NORMAL, estatus = FlujoPedido.ENVIADO, fechaCreacion = DateTime.Now,
                productosEnvio = new List<ProductoEnvio> { new ProductoEnvio { idProducto = id, cantidadEnviar = 2 } } };
            new EnvioModelo().insertarEnvioValidacion(envio, true, true, TipoConexion.LOCAL);
            // Pending deliveries are expected to be 3 for the untouched remission and 2 for the
            // shipped part of the third, in that order. The delivered remission is absent.
            Assert.Equal(new[] { 3d, 2 }, modelo.entregasPendientes(id).Select(e => e.cantidad));
            new EnvioModelo().cambiarEstatusEntregado(envio);
            // Once the shipment is marked delivered, only the first remission is still pending.
            Assert.Equal(ventas[0].idRemision, modelo.entregasPendientes(id).Single().idRemision);
        }

        [Fact]
        public void imagenSeGuardaSubeYBajaDelFtp()
        {
            var modelo = new ProductoModelo();
            long id = guardado(producto());
            // The temp file is the source, and local is where guardarImagen is expected to place
            // the copy, named after the product id.
            string archivo = Path.GetTempFileName(), local = Path.Combine(Utils.carpetaArchivo(ArchivoFTP.imagenPRODUCTO), id + ".jpg");
            // The content includes the product id so the downloaded file can be matched to this
            // product.
            File.WriteAllText(archivo, "imagen " + id);
            modelo.guardarImagen(id, archivo);
            Assert.True(File.Exists(local));

            modelo.subirImagen(id);
            // Deleting the local copy makes the final read prove the file really came back from
            // the FTP server.
            File.Delete(local);
            modelo.bajarImagen(id);
            Assert.Equal("imagen " + id, File.ReadAllText(local));
        }

        [Fact]
        public void productoSeCopiaALaWebYSeDescargaUnCambioDePrecio()
        {
            var p = producto();
            // Saving with AFECTAR_INTERNET_PRODUCTOS switched on is expected to put the product on
            // the INTERNET connection as well, stock 10 included.
            conCopiaWeb(Parametros.AFECTAR_INTERNET_PRODUCTOS, () => guardado(p));
            var web = new ProductoModelo { tipoConexion = TipoConexion.INTERNET };
            Assert.Equal(10, web.productoPorId(p.idProducto, 1).productoSucursal.existencia);

            p.precioVenta = 33;
            p.movimientoSucursal = movimiento(2);
            // A downloaded price change is applied only on the connection of the model that
            // receives it. Local shows 33 while the web copy keeps the original 20.
            new ProductoModelo().guardaMigradoDescargado(p, TipoMovimiento.cambioPRECIO);
            Assert.Equal(33, new ProductoModelo().productoPorId(p.idProducto, 1).precioVenta);
            Assert.Equal(20, web.productoPorId(p.idProducto, 1).precioVenta);

            var bajado = producto();
            // This product is never saved normally, so its ids are set by hand. The chained
            // assignment gives the product and its branch row the same id.
            bajado.idProducto = bajado.productoSucursal.idProducto = unico();
            bajado.productoSucursal.idProductoSucursal = unico();
            bajado.movimientoSucursal = movimiento(2);
            // The alta through the web model creates the product there first. The local call below
            // then finds the ids already in use on the web.
            web.guardaMigradoDescargado(bajado, TipoMovimiento.altaELEMENTO);
            bajado.productoSucursal.existencia = 7;
            bajado.movimientoSucursal = movimiento(2);
            // With both parameters on, the local alta with stock 7 is expected to reach both
            // databases. The movement is then recorded as already executed.
            BaseDatos.conParametros(() => new ProductoModelo().guardaMigradoDescargado(bajado, TipoMovimiento.altaELEMENTO),
                Parametros.AFECTAR_INTERNET, Parametros.AFECTAR_INTERNET_PRODUCTOS);
            Assert.Equal(7, new ProductoModelo().productoPorId(bajado.idProducto, 1).productoSucursal.existencia);
            Assert.Equal(7, web.productoPorId(bajado.idProducto, 1).productoSucursal.existencia);
            Assert.True(new MovimientoSucursalModelo().validarEjecucionExistente(bajado.movimientoSucursal.idMovimientoSucursal));
        }

        [Fact]
        public void proveedorSeGuardaEditaYListaSusProductos()
        {
            var modelo = new ProveedorModelo();
            var proveedor = ProductosPruebas.proveedor();
            var inactivo = ProductosPruebas.proveedor(false);
            // catalogo(false) includes inactive suppliers and catalogo(true) excludes them.
            Assert.Contains(modelo.catalogo(false), c => c.idProveedor == inactivo.idProveedor);
            Assert.DoesNotContain(modelo.catalogo(true), c => c.idProveedor == inactivo.idProveedor);
            // A supplier id that does not exist returns null rather than throwing.
            Assert.Null(modelo.proveedorPorId(long.MaxValue));

            var leido = modelo.proveedorPorId(proveedor.idProveedor);
            Assert.Equal("Norte", leido.persona.domicilios.Single().calle);
            leido.persona.nombre = "Editado";
            leido.movimientoSucursal = movimiento();
            Assert.Equal(proveedor.idProveedor, modelo.guardar(leido));
            Assert.Equal("Editado", modelo.proveedorPorId(proveedor.idProveedor).persona.nombre);

            long idProducto = guardado(producto());
            new ProveedorProductoModelo().guardar(new ProveedorProducto { idProveedor = proveedor.idProveedor, idProducto = idProducto, idSucursal = 1 });
            // productosProveedor returns a List<CatalogoProducto> when its last argument is false
            // and a DataTable when it is true, hence the casts.
            Assert.Equal(idProducto, ((List<CatalogoProducto>)modelo.productosProveedor(proveedor.idProveedor, 1, false)).Single().idProducto);
            // Equal compares the boxed cell with 10.0, so the check passes only when the column
            // holds a double equal to the stock of 10 set by producto().
            Assert.Equal(10.0, ((DataTable)modelo.productosProveedor(proveedor.idProveedor, 1, true)).Rows[0]["existencia"]);
        }

        [Fact]
        public void proveedorSeCopiaALaWebYSeDescarga()
        {
            var web = new ProveedorModelo { tipoConexion = TipoConexion.INTERNET };
            // A supplier saved with AFECTAR_INTERNET_PROVEEDORES switched on is found on the web
            // right away.
            Assert.NotNull(web.proveedorPorId(conCopiaWeb(Parametros.AFECTAR_INTERNET_PROVEEDORES, () => proveedor()).idProveedor));

            var local = proveedor();
            // A plain local save does not reach the web. The downloaded ALTA below is what creates
            // it there.
            Assert.Null(web.proveedorPorId(local.idProveedor));
            local.movimientoSucursal = movimiento(2);
            web.guardaMigradoDescargado(local, TipoMovimiento.ALTA);
            Assert.NotNull(web.proveedorPorId(local.idProveedor));
        }

        [Fact]
        public void proveedorProductoNoSeDuplicaSeEliminaYSeDescargaEnLaWeb()
        {
            var modelo = new ProveedorProductoModelo();
            long idProducto = guardado(producto());
            var relacion = new ProveedorProducto { idProveedor = proveedor().idProveedor, idProducto = idProducto, idSucursal = 1 };
            long id = modelo.guardar(relacion);
            // A second link with the same supplier, product and branch is rejected with -1, while
            // saving the original link again returns its id.
            Assert.Equal(-1, modelo.guardar(new ProveedorProducto { idProveedor = relacion.idProveedor, idProducto = idProducto, idSucursal = 1 }));
            Assert.Equal(id, modelo.guardar(relacion));
            Assert.Equal(id, modelo.proveedoresProducto(idProducto, false, 1).Single().idProveedorProducto);

            var web = new ProveedorProductoModelo { tipoConexion = TipoConexion.INTERNET };
            relacion.movimientoSucursal = movimiento(2);
            web.guardaMigradoDescargado(relacion, TipoMovimiento.Registrar);
            Assert.Equal(idProducto, web.proveedorProductoPorId(id).idProducto);

            // 1 is the number of links deleted.
            Assert.Equal(1, modelo.eliminarProveedorProducto(id));
            Assert.Empty(modelo.proveedoresProducto(idProducto, false, 1));
        }

        [Fact]
        public void promocionesVigentesPorProductoLineaYFechas()
        {
            var modelo = new PromocionModelo();
            // Random ids stand in for a product and a line that are never saved.
            long idProducto = unico(), idLinea = unico();
            var vigente = promocion(idProducto, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(5), idLinea);
            long id = modelo.guardar(vigente);
            var vencida = promocion(idProducto, new DateTime(2001, 1, 1), new DateTime(2001, 1, 31));
            modelo.guardar(vencida);

            Assert.Equal(id, modelo.buscarPromocion(vigente.consecutivo).idPromocion);
            // Returns 1 even though the product has two promotions, one of them expired in 2001.
            Assert.Equal(1, modelo.promocionExistente(idProducto));
            Assert.Equal(id, modelo.buscarPromocionProducto(idProducto).Single().idPromocion);
            Assert.Contains(modelo.obtenerLineasPromocion(), l => l.idLinea == idLinea);
            // A range lying inside the expired promotion's period is expected to list it.
            var enero = modelo.listaPromociones(new ReporteDTO { fechaInicio = new DateTime(2001, 1, 10), fechaFin = new DateTime(2001, 1, 20) });
            Assert.Contains(enero, p => p.idPromocion == vencida.idPromocion);

            vencida.activo = false;
            vencida.movimientoSucursal = movimiento();
            // Re-saving the deactivated promotion updates it in place and returns its id.
            Assert.Equal(vencida.idPromocion, modelo.guardar(vencida));
            Assert.False(modelo.promocionPorId(vencida.idPromocion).activo);
        }

        [Fact]
        public void produccionSeGuardaCancelaYReporta()
        {
            var modelo = new ProduccionModelo();
            var p = producto();
            var produccion = new Produccion { idProducto = guardado(p), cantidad = 6, fecha = DateTime.Now, estatus = EstatusOrden.Pendiente };
            // guardar also fills consecutivo, which the lookups below use.
            Assert.True(modelo.guardar(produccion) > 0);
            Assert.Equal(EstatusOrden.Pendiente, modelo.buscarProduccion(produccion.consecutivo).estatus);

            produccion.estatus = EstatusOrden.Cancelada;
            Assert.Equal(EstatusOrden.Cancelada, modelo.surtirCancelarProduccion(produccion).estatus);
            // The report for today is expected to include the cancelled order, joined with its
            // product's description.
            Assert.Contains(modelo.reporte(DateTime.Today, DateTime.Today), r => r.consecutivo == produccion.consecutivo && r.descripcion == p.descripcion);

            // No estatus is set here, unlike the first order. Its status is changed to Surtida
            // only after it has been read back.
            var surtida = new Produccion { idProducto = p.idProducto, cantidad = 6, fecha = DateTime.Now };
            modelo.guardar(surtida);
            var leida = modelo.buscarProduccion(surtida.consecutivo);
            leida.estatus = EstatusOrden.Surtida;
            modelo.surtirCancelarProduccion(leida);
            Assert.Equal(EstatusOrden.Surtida, modelo.buscarProduccion(surtida.consecutivo).estatus);
            using (var conexion = new MySqlConnection(RepositorioBase.cadenaConexion(TipoConexion.LOCAL)))
                Assert.Equal(6, conexion.ExecuteScalar<double>("SELECT SUM(existencia) FROM Existencia WHERE idProducto = @idProducto", new { p.idProducto }));
        }

        [Fact]
        public void ventaAtipicaSeGuardaYSeValida()
        {
            var modelo = new VentaAtipicaModelo();
            long idElemento = unico();
            // An element with no record yet returns null.
            Assert.Null(modelo.validarVentaAtipicaExistente(idElemento));
            long id = modelo.guardar(new VentaAtipica { idElemento = idElemento, motivo = "Volumen" });
            Assert.Equal(id, modelo.validarVentaAtipicaExistente(idElemento).idVentaAtipica);
        }

        [Fact]
        public void paqueteConSusProductosYSuCopiaDescargada()
        {
            var modelo = new PaqueteModelo();
            var p = producto();
            // The package carries movement estatus 2 even for its local saves.
            var paquete = new Paquete { codigo = "PQ" + unico(), descripcion = "Paquete", movimientoSucursal = movimiento(2) };
            paquete.productos.Add(new ProductoPaquete { idProducto = guardado(p), cantidad = 2 });
            long id = modelo.guardar(paquete);
            // productosPaquete is expected to return the product's description along with each
            // package line.
            Assert.Equal(p.descripcion, modelo.productosPaquete(id).Single().descripcion);
            Assert.Contains(modelo.listadoPaquetes(), x => x.idPaquete == id);

            paquete.productos[0].cantidad = 3;
            paquete.movimientoSucursal = movimiento(2);
            Assert.Equal(id, modelo.guardar(paquete));
            // With id 0, the lookup finds the package by its code. The edited quantity of 3 must
            // have replaced the 2.
            Assert.Equal(3, modelo.buscarPaquetePorIdCodigo(0, paquete.codigo, true).productos.Single().cantidad);

            var web = new PaqueteModelo { tipoConexion = TipoConexion.INTERNET };
            paquete.movimientoSucursal = movimiento(2);
            web.guardaMigradoDescargado(paquete, TipoMovimiento.crearMigradoDescarga);
            // After the download, the web copy is found by id with a null code.
            Assert.Equal(paquete.codigo, web.buscarPaquetePorIdCodigo(id, null, false).codigo);
        }

        [Fact]
        public void calendarioConteoPorSucursalYDia()
        {
            var modelo = new CalendarioConteoModelo();
            // A random branch id keeps this day's entry unique to the test.
            var conteo = new CalendarioConteo { idSucursal = unico(), fecha = DateTime.Today };
            long id = modelo.guardar(conteo);
            conteo.realizado = true;
            Assert.Equal(id, modelo.actualizar(conteo));
            Assert.True(modelo.listadoCalendario(new CalendarioConteo { idSucursal = conteo.idSucursal, fecha = DateTime.Today }).realizado);
            // Another day for the same branch gives null, so entries are matched by both branch
            // and date.
            Assert.Null(modelo.listadoCalendario(new CalendarioConteo { idSucursal = conteo.idSucursal, fecha = DateTime.Today.AddDays(1) }));
        }

        [Fact]
        public void clasificacionAbcDelInventarioYCalendarioDeCompras()
        {
            // A random branch keeps these two products as the only ones in the classification.
            long sucursal = unico();
            var mayor = producto(80, sucursal);
            var menor = producto(20, sucursal);
            guardado(mayor);
            guardado(menor);
            var modelo = new CalendarioClasificacionModelo();
            var ejecucion = new CalendarioClasificacion { idSucursal = sucursal, fechaEjecucion = DateTime.Now };
            long id = modelo.guardar(ejecucion);
            // The product with purchase price 80 is expected to be classified A.
            Assert.Equal("A", new ProductoModelo().productoPorId(mayor.idProducto, sucursal).productoSucursal.clasificacion);
            Assert.Contains(modelo.listaEjecuciones(), e => e.idCalendarioClasificacion == id);
            // >= rather than == because other runs may have added later executions.
            Assert.True(modelo.obtenerUltimaClasificacion().idCalendarioClasificacion >= id);
            // 80.0 matches the larger product's share: 80 of the 80 + 20 purchase prices, the same
            // ratio as 800 of 1000 with both stocks at 10.
            Assert.Equal(80.0, modelo.obtenerCalculadorCompras(ejecucion).Rows[0]["porcentaje"]);

            long idProveedor = unico();
            new ProveedorProductoModelo().guardar(new ProveedorProducto { idProveedor = idProveedor, idProducto = menor.idProducto, idSucursal = sucursal });
            var compra = new CalendarioCompras { idProveedor = idProveedor, idSucursal = sucursal, fecha = DateTime.Today };
            compra.idCalendarioCompras = modelo.agregarCalendarioCompras(compra);
            Assert.Single(modelo.listaCalendarioCompras(compra));
            Assert.Equal(compra.idCalendarioCompras, modelo.obtenerCalendarioCompras(compra).idCalendarioCompras);
            // The supplier's only product is the cheaper one, which is expected to be classified
            // B.
            Assert.Equal("B", modelo.proveedorCompras(compra).Rows[0]["clasificacion"]);
            // 1 is the number of calendar entries deleted.
            Assert.Equal(1, modelo.eliminarCalendarioCompras(compra));
            Assert.Empty(modelo.listaCalendarioCompras(compra));
        }
    }
}
