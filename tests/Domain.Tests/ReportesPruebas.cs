/*
 * Checks ReporteModelo reports against real rows on the cloud connection. Each test writes its own
 * rows through the domain models, then reads a report over a window that only those rows can fall
 * in. It asserts on the returned DataTable rows or objects. minutoPropio gives a random past
 * minute for rows whose date the test sets, and desdeAhora opens a window at a fresh second for
 * rows the database stamps. hoy covers today for rows dated with DateTime.Now, where the test
 * filters by its own random codes instead; codigo supplies those codes and ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Common.Cache;
using Common.Catalogs;
using Common.Contpaqi;
using Common.Entities;
using Common.FacturacionCommon;
using Common.Objetos;
using Common.ValueObjects;
using Domain.Models;
using Xunit;

namespace Domain.Tests
{
    public class ReportesPruebas
    {
        /// <summary>
        /// One report model shared by every test in the class, created once with the class.
        /// </summary>
        static readonly ReporteModelo modelo = new ReporteModelo();

        /// <summary>
        /// Runs once, before the first test touches anything static. The current branch is replaced
        /// only when nothing has set it yet, so a branch chosen elsewhere in the same run is kept.
        /// </summary>
        static ReportesPruebas()
        {
            BaseDatos.preparar(TipoConexion.CLOUD);
            UsuarioLoginCache.sucursalActual = UsuarioLoginCache.sucursalActual ?? new Sucursal { idSucursal = 1 };
        }

        /// <summary>
        /// Seeding each Random from a fresh Guid hash keeps calls made in quick succession from
        /// repeating a value. Next's upper bound is exclusive, so results run from 1,000,000 to
        /// int.MaxValue - 1.
        /// </summary>
        static int codigo()
        {
            return new Random(Guid.NewGuid().GetHashCode()).Next(1000000, int.MaxValue);
        }

        /// <summary>Un minuto propio del pasado: sólo las filas de la prueba caen en él.</summary>
        static ReporteDTO minutoPropio()
        {
            // The remainder is 0 to 19,999,999 minutes, about 38 years, so the minute lands
            // between 1980 and early 2018. For example, codigo 1,234,567 adds 857 days and 487
            // minutes, giving 7 May 1982 at 08:07.
            var fecha = new DateTime(1980, 1, 1).AddMinutes(codigo() % 20000000);
            // Adding 59 seconds gives a window over the whole minute, so rows dated exactly at
            // fechaInicio fall inside it.
            return new ReporteDTO { fechaInicio = fecha, fechaFin = fecha.AddSeconds(59) };
        }

        /// <summary>Para las filas que fechan con la hora de la base: empieza en un segundo nuevo, después de las filas de las otras pruebas.</summary>
        static ReporteDTO desdeAhora()
        {
            // Sleeping 1001 minus the current millisecond lands just past the next second
            // boundary; at 300 ms it sleeps 701 ms. The start is then cut to that whole second, so
            // anything stamped during the previous second falls before it. The end leaves five
            // minutes for the test's own work.
            Thread.Sleep(1001 - DateTime.Now.Millisecond);
            var ahora = DateTime.Now;
            return new ReporteDTO { fechaInicio = new DateTime(ahora.Ticks - ahora.Ticks % TimeSpan.TicksPerSecond), fechaFin = ahora.AddMinutes(5) };
        }

        static List<DataRow> filas(ReporteDTO reporte)
        {
            // Copies the report table's rows into a list so Assert.Single and LINQ filters can run
            // on them.
            return reporte.datos.Rows.Cast<DataRow>().ToList();
        }

        /// <summary>
        /// Saves a one-line remission in emission status whose total is cantidad times the unit
        /// price of 50, with a random quote number and client. Callers read idRemision from the
        /// returned object after guardar.
        /// </summary>
        static Remision remision(DateTime fecha, double cantidad, AccionesRemision accion = AccionesRemision.GENERA)
        {
            var remision = new Remision
            {
                accion = accion, numeroCotizacion = codigo(), cliente = new Cliente { idCliente = codigo() }, sucursal = new Sucursal { idSucursal = 10001 },
                tipo = new CatalogoTipoRemision { idTipo = 1 }, estatus = EstatusVentas.EMISION, fechaCreacion = fecha, total = cantidad * 50,
                productosRemision = new List<ProductoRemision> { new ProductoRemision { idProducto = -7, codigoInterno = "P7", descripcion = "Playera", cantidad = cantidad, precio = 50 } }
            };
            new RemisionModelo().guardar(remision);
            return remision;
        }

        [Fact]
        public void ventasDelPeriodoSinCanceladasYLasCanceladasAparte()
        {
            var periodo = minutoPropio();
            var vendida = remision(periodo.fechaInicio, 3);
            var cancelada = remision(periodo.fechaInicio, 5);
            // The reason must be on the object before cancelar, because the cancelled report is
            // expected to return it.
            cancelada.motivoCancelacion = "Prueba";
            Assert.Equal(cancelada.idRemision, new RemisionModelo().cancelar(cancelada, new RemisionDTO { idRemision = cancelada.idRemision }));

            // The sales, per-product and per-client reports must each list only the remission of 3
            // that stayed sold.
            Assert.Equal(vendida.idRemision, Convert.ToInt64(Assert.Single(filas(modelo.reporteVentas(periodo)))["id"]));
            Assert.Equal(3.0, Assert.Single(filas(modelo.reportePorProductoRemisiones(periodo)))["cantidad"]);
            Assert.Equal(vendida.cliente.idCliente, Assert.Single(modelo.reporteRemisionesPorCliente(periodo)).idCliente);
            Assert.Equal("Prueba", Assert.Single(filas(modelo.reporteRemisionesCanceladas(periodo)))["motivoCancelacion"]);
            // The channel summary counts both remissions: ventas 2 and total 400, which is 3 × 50
            // plus 5 × 50.
            var canales = Assert.Single(filas(modelo.reporteTicketsRemisionesCancelaciones(periodo)));
            Assert.Equal(new object[] { "REMISION", 2L, 400.0 }, new[] { canales["tipo"], canales["ventas"], canales["total"] });
        }

        [Fact]
        public void porContabilizarSoloLasRemisionesSinDocumentoDeContpaqi()
        {
            var periodo = minutoPropio();
            var contabilizada = remision(periodo.fechaInicio, 3);
            remision(periodo.fechaInicio, 5);
            // A Contpaqi document with a random series is tied to the first remission only.
            new CFDIComprobanteModelo().registrarDocumentoContpaqi(new Documento { serie = "R" + codigo(), elemento = TipoElemento.REMISION, idElemento = contabilizada.idRemision });

            // Everything sold in the minute adds to 3 + 5 = 8, while the to-be-accounted report
            // keeps only the 5 units with no document.
            Assert.Equal(8.0, Assert.Single(filas(modelo.reportePorProductoRemisiones(periodo)))["cantidad"]);
            Assert.Equal(5.0, Assert.Single(filas(modelo.reportePorProductoContabilizar(periodo)))["cantidad"]);
        }

        [Fact]
        public void inventarioNegativoYSuValorPorProducto()
        {
            // A random branch keeps the adjustment apart from existing inventory.
            long idSucursal = codigo();
            var producto = new Producto
            {
                codigoInterno = "RP" + codigo(), descripcion = "Reporte", precioCompra = 10, precioVenta = 20, activo = true,
                unidad = new CfdiUnidad { idUnidad = 1 }, productoSucursal = new ProductoSucursal { idSucursal = idSucursal },
                movimientoSucursal = new MovimientoSucursal { modoMovimiento = ModoMovimiento.LOCAL }
            };
            long idProducto = new ProductoModelo().guardar(producto);
            // Existence goes to -4 in that branch; at purchase price 10 the expected value is -4 ×
            // 10 = -40.
            new AjustesAlmacenModelo().guardarMovimientosAjustesAlmacen(new AjustesAlmacen { idSucursal = idSucursal, idProducto = idProducto, existencia = -4 });

            // These reports take no dates and return every product, so the lambda picks the single
            // row with this test's code.
            Func<ReporteDTO, DataRow> delProducto = r => Assert.Single(filas(r), f => producto.codigoInterno.Equals(f["codigoInterno"]));
            Assert.Equal(-4.0, delProducto(modelo.inventarioNegativo(new ReporteDTO()))["existencia"]);
            Assert.Equal(-40.0, delProducto(modelo.reporteValorInventario(new ReporteDTO()))["valor"]);
        }

        [Fact]
        public void retirosDelPeriodoYConsultaLibre()
        {
            var periodo = minutoPropio();
            // The random concept lets both the free query and the generic report find just this
            // withdrawal.
            string concepto = "Retiro " + codigo();
            new RetiroModelo().guardar(new Retiro { identificador = 1, sucursal = new Sucursal { idSucursal = 1 }, monto = 250, concepto = concepto, fechaCreacion = periodo.fechaInicio });

            Assert.Equal(concepto, Assert.Single(filas(modelo.reporteRetiros(periodo)))["concepto"]);
            Assert.Equal(250.0, Assert.Single(filas(modelo.consultaLibre("SELECT monto FROM Retiro WHERE concepto = '" + concepto + "'")))["monto"]);
            // The SQL names @fechaInicio and @fechaFin, which are filled from the Reporte's own
            // dates, here the private minute.
            var generico = new Reporte { consulta = "SELECT concepto FROM Retiro WHERE fechaCreacion BETWEEN @fechaInicio AND @fechaFin", fechaInicio = periodo.fechaInicio, fechaFin = periodo.fechaFin };
            Assert.Equal(concepto, Assert.Single(filas(modelo.reporteGenerico(generico)))["concepto"]);
        }

        [Fact]
        public void diasExtraDelPeriodo()
        {
            var periodo = minutoPropio();
            new DiaExtraModelo().guardar(new DiaExtra { fechaDiaExtra = periodo.fechaInicio, fechaNomina = periodo.fechaInicio, monto = 300, estatus = EstatusDiaExtra.Capturado, empleado = new Empleado { idEmpleado = codigo() } });

            Assert.Equal(300.0, Assert.Single(filas(modelo.reporteDiasExtra(periodo)))["monto"]);
        }

        /// <summary>
        /// Both bounds are today at midnight, yet the tests that use it create rows stamped with
        /// DateTime.Now and still expect to find them.
        /// </summary>
        static ReporteDTO hoy() => new ReporteDTO { fechaInicio = DateTime.Today, fechaFin = DateTime.Today };

        [Fact]
        public void porProductoSinDocumentosCanceladosYElTraspasoUnaVez()
        {
            long p1 = codigo(), p2 = codigo();
            var tickets = new TicketModelo();
            var traspasos = new TraspasoModelo();
            // The positive pass saves a ticket and a transfer that stay; the negative pass saves
            // them with Math.Abs quantities and then cancels them.
            foreach (var cantidad in new[] { 3, -2 })
            {
                var ticket = new Ticket { idSucursal = codigo(), estatus = EstatusVentas.EMISION, fechaCreacion = DateTime.Now,
                    productosTicket = new[] { new ProductoTicket { idProducto = p1, cantidad = Math.Abs(cantidad) } } };
                // Transfer quantities add 1, so p2 gets 4 kept and 3 cancelled, while p1 gets 3
                // kept and 2 cancelled.
                var traspaso = new Traspaso { accion = AccionesTraspaso.GenerarTraspaso, idSucursalOrigen = codigo(), idSucursalDestino = codigo(), numeroOrden = codigo(),
                    productosTraspaso = new List<ProductoTraspaso> { new ProductoTraspaso { idProducto = p2, cantidad = Math.Abs(cantidad) + 1 } } };
                var ticketDTO = tickets.guardar(ticket);
                var traspasoDTO = traspasos.guardar(traspaso);
                if (cantidad < 0)
                {
                    tickets.cancelar(ticket, ticketDTO);
                    traspasos.cancelar(traspaso, traspasoDTO);
                }
            }

            // long.Equals(object) is true only for a boxed long, so the idProducto column must
            // come back as a 64-bit integer for a row to match.
            Func<ReporteDTO, long, object> cantidadDe = (r, p) => Assert.Single(filas(r), f => p.Equals(f["idProducto"]))["cantidad"];
            // The expected totals leave out cancelled documents: 3 for p1 in the ticket and
            // combined reports, 4 for p2 in transfers.
            Assert.Equal(3.0, cantidadDe(modelo.reportePorProductoTickets(hoy()), p1));
            Assert.Equal(3.0, cantidadDe(modelo.reportePorProductoAmbas(hoy()), p1));
            Assert.Equal(4.0, cantidadDe(modelo.reportePorProductoTraspasos(hoy()), p2));
        }

        [Fact]
        public void formasDePagoSinDescripcionNoSeJuntan()
        {
            long f1 = codigo(), f2 = codigo();
            string usuario = "U" + codigo();
            // Two payments of 10 by one random user, each with its own random payment form that
            // has no description.
            new PagoModelo().pagar(new[] { f1, f2 }.Select(f => new Pago { formaPago = new FormaPago { idFormaPago = f }, monto = 10, fecha = DateTime.Now, usuario = usuario }).ToList());

            // Each form keeps its own row of 10 instead of both adding to 20, and the user appears
            // in two collection rows.
            Assert.Equal(10.0, Assert.Single(filas(modelo.reporteFormasPago(hoy())), f => f1.Equals(f["idFormaPago"]))["monto"]);
            Assert.Equal(2, filas(modelo.reporteCobrosUsuario(hoy())).Count(f => usuario.Equals(f["usuario"])));
        }

        [Fact]
        public void pedidosPorChoferAsignadosEnElPeriodo()
        {
            var asignada = remision(DateTime.Now, 1, AccionesRemision.COTIZA);
            string chofer = "CH" + codigo();
            // Called after the remission is created, so its timestamp stays before the window
            // while the driver assignment made next falls inside.
            var periodo = desdeAhora();
            new RemisionModelo().asignarRemision(TipoElemento.REMISION, asignada.idRemision, 1, chofer);

            Assert.Contains(chofer, modelo.obtenerUsuariosLogistica(periodo));
            Assert.Single(filas(modelo.reportePedidosChofer(periodo)), f => chofer.Equals(f["chofer"]));
        }
    
        [Fact]
        public void seguimientoDeEnviosLeeLaNube()
        {
            var periodo = minutoPropio();
            var enviada = remision(periodo.fechaInicio, 2);
            var envio = new Envio { remision = enviada, tipo = TipoEnvio.COBRO, estatus = FlujoPedido.ENVIADO, numeroViaje = 1, fechaCreacion = periodo.fechaInicio,
                sucursalDestino = new Sucursal { idSucursal = 1 }, productosEnvio = new List<ProductoEnvio>() };
            // EnvioModelo is disposable; the using block ends it before the report runs.
            using (var envios = new EnvioModelo())
            {
                // enviarParaCobro must return a positive value; the test later reads idEnvio from
                // this same object.
                Assert.True(envios.enviarParaCobro(envio) > 0);
                envio.fechaPago = periodo.fechaFin;
                Assert.True(envios.cambiarEstatusPago(envio));
            }

            var fila = Assert.Single(filas(modelo.reporteSeguimientoEnvio(periodo)));
            Assert.Equal(envio.idEnvio, Convert.ToInt64(fila["idEnvio"]));
            // fechaFin has no fractional seconds, so it can be compared exactly once it is read
            // back as fechaPago.
            Assert.Equal(periodo.fechaFin, fila["fechaPago"]);
        }
    }
}
