/*
 * Checks MovimientoSucursalModelo as it carries remissions, transfers, shipments, orders and
 * inventory between the local database and the remote connections. Each test builds rows with
 * random ids in a random branch, then runs the synchronisation calls. It reads the outcome back
 * through the models, or with raw SQL through the nested Consulta class. The LecturaSucursal log,
 * read in id order, shows which elements each call recorded and how many times.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Common.Cache;
using Common.Catalogs;
using Common.Entities;
using Common.FacturacionCommon;
using Common.ValueObjects;
using DataAccess.Repositories;
using Domain.Models;
using Xunit;

namespace Domain.Tests
{
    public class SincronizacionPruebas
    {
        /// <summary>
        /// Runs once before the class's first test. It prepares the remote connection and sets
        /// branch 1 only when the login cache holds none.
        /// </summary>
        static SincronizacionPruebas()
        {
            BaseDatos.preparar(TipoConexion.BaseDatosRemota);
            if (UsuarioLoginCache.sucursalActual == null)
                UsuarioLoginCache.sucursalActual = new Sucursal { idSucursal = 1 };
        }

        /// <summary>
        /// Its only job is to expose RepositorioBase's consultar, so tests can run plain SQL on any
        /// connection; the connection defaults to LOCAL.
        /// </summary>
        class Consulta : RepositorioBase
        {
            public List<T> de<T>(string sql, object parametros, TipoConexion tipoConexion = TipoConexion.LOCAL)
            {
                return consultar<T>(sql, parametros, tipoConexion);
            }
        }

        static List<string> lecturas(long idSucursal, long idElemento)
        {
            // Ordering by idLecturaSucursal returns log entries in the order they were written,
            // which lets the tests assert a sequence.
            return new Consulta().de<string>("SELECT elemento FROM LecturaSucursal WHERE idSucursal = @idSucursal AND idElemento = @idElemento ORDER BY idLecturaSucursal",
                new { idSucursal, idElemento });
        }

        static int unico()
        {
            // Fresh Guid-seeded Random per call; values run from 1,000,000 to int.MaxValue - 1.
            return new Random(Guid.NewGuid().GetHashCode()).Next(1000000, int.MaxValue);
        }

        static Remision remisionLocal(long idSucursal, DateTime fecha)
        {
            // One random code serves as remission id, client id and address id, so per-client
            // lookups see only this remission. The consecutive keeps the last five digits:
            // 1,234,567 gives 34,567.
            int codigo = unico();
            var remision = new Remision
            {
                idRemision = codigo,
                accion = AccionesRemision.COTIZA,
                consecutivo = codigo % 100000,
                cliente = new Cliente { idCliente = codigo },
                domicilio = new Domicilio { idDomicilio = codigo },
                sucursal = new Sucursal { idSucursal = idSucursal },
                tipo = new CatalogoTipoRemision { idTipo = 1 },
                estatus = EstatusVentas.EMISION,
                fechaCreacion = fecha,
                total = 150
            };
            new RemisionModelo().guardar(remision);
            return remision;
        }

        [Fact]
        public void remisionesDelDiaLleganALaBaseRemotaUnaVez()
        {
            var modelo = new MovimientoSucursalModelo();
            long sucursal = unico();
            // A random day up to 9,999 days after 1 January 1990, so up to mid-2017, at 10:00;
            // only this test's remissions share the date.
            var fecha = new DateTime(1990, 1, 1).AddDays(unico() % 10000).AddHours(10);
            var remision = remisionLocal(sucursal, fecha);
            // Before registering, the remission shows in the BaseDatabase read for that day, but
            // the per-client lookup finds no copy yet.
            Assert.Contains(modelo.remisionesSucursal(fecha, TipoConexion.BaseDatabase), r => r.idRemision == remision.idRemision);
            Assert.Empty(modelo.remisionesSucursalPorCliente(remision.cliente.idCliente));
            // A same-day remission in another branch, present while the first branch is
            // registered.
            remisionLocal(unico(), fecha);

            modelo.registrarRemisionSucursal(fecha, sucursal);
            // Registering twice must still leave one copy, while the log records VALIDAR and
            // REMISION on both calls.
            modelo.registrarRemisionSucursal(fecha, sucursal);

            // The copy must keep the id, consecutive, branch, total 150 and exact creation date.
            var copia = Assert.Single(modelo.remisionesSucursalPorCliente(remision.cliente.idCliente));
            Assert.Equal(remision.idRemision, copia.idRemision);
            Assert.Equal(remision.consecutivo, copia.consecutivo);
            Assert.Equal(sucursal, copia.idSucursal);
            Assert.Equal(150, copia.total);
            Assert.Equal(fecha, copia.fechaCreacion);
            Assert.Equal(new[] { "VALIDAR", "REMISION", "VALIDAR", "REMISION" }, lecturas(sucursal, remision.idRemision));
        }

        [Fact]
        public void traspasosDelDiaSeLeenYSeRegistran()
        {
            var modelo = new MovimientoSucursalModelo();
            long origen = unico();
            var traspaso = new Traspaso { accion = AccionesTraspaso.Creacion, idSucursalOrigen = origen, idSucursalDestino = unico() };
            // guardar fills consecutivo and idTraspaso on the object, which the reads below use.
            new TraspasoModelo().guardar(traspaso);
            var otro = new Traspaso { accion = AccionesTraspaso.Creacion, idSucursalOrigen = unico(), idSucursalDestino = unico() };
            new TraspasoModelo().guardar(otro);

            // Reads today's transfers from BaseDatabase; Single fails if this transfer is missing
            // or listed twice.
            var leido = modelo.traspasoSucursal(DateTime.Today, traspaso.consecutivo, TipoConexion.BaseDatabase).Single(t => t.idTraspaso == traspaso.idTraspaso);
            Assert.Equal(origen, leido.idSucursalOrigen);
            Assert.Equal(DateTime.Today, leido.fechaCreacion.Date);
            // The same read for yesterday, starting at consecutive 0, must not include a transfer
            // created today.
            Assert.DoesNotContain(modelo.traspasoSucursal(DateTime.Today.AddDays(-1), 0, TipoConexion.BaseDatabase), t => t.idTraspaso == traspaso.idTraspaso);

            // Registering the origin branch logs TRASPASO once for its transfer and nothing for
            // the other branch's transfer.
            modelo.registrarTraspasoSucursal(DateTime.Today, origen);
            Assert.Equal(new[] { "TRASPASO" }, lecturas(origen, traspaso.idTraspaso));
            Assert.Empty(lecturas(origen, otro.idTraspaso));
        }

        [Fact]
        public void enviosYOrdenesCompletosEnLaRemotaNoSeTocan()
        {
            long sucursal = unico();
            var remision = remisionLocal(sucursal, DateTime.Now);
            var envio = new Envio
            {
                idEnvio = unico(), remision = remision, tipo = TipoEnvio.COBRO, fechaCreacion = DateTime.Now, sucursalDestino = new Sucursal { idSucursal = unico() },
                productosEnvio = new List<ProductoEnvio> { new ProductoEnvio { idProducto = -7, codigoInterno = "P7", cantidadEnviar = 2 } }
            };
            var envioModelo = new EnvioModelo();
            envioModelo.insertarEnvioValidacion(envio, true, true, TipoConexion.LOCAL);
            // The same shipment with its product line now exists both locally and in the remote
            // database.
            envioModelo.insertarEnvioValidacion(envio, true, true, TipoConexion.BaseDatosRemota);

            var modelo = new MovimientoSucursalModelo();
            // Both sync calls run for the branch; afterwards the remote must still hold exactly
            // one product line for the shipment.
            modelo.enviosSucursal(sucursal);
            modelo.validarOT(sucursal);
            // The envio object itself is passed as the parameter source, supplying @idEnvio.
            Assert.Equal(new[] { 1L }, new Consulta().de<long>("SELECT COUNT(*) FROM ProductoEnvio WHERE idEnvio = @idEnvio", envio, TipoConexion.BaseDatosRemota));
        }

        [Fact]
        public void envioYOrdenFaltantesLleganALaRemota()
        {
            long sucursal = unico();
            var envio = new Envio
            {
                idEnvio = unico(), remision = remisionLocal(sucursal, DateTime.Now), tipo = TipoEnvio.COBRO, fechaCreacion = DateTime.Now, sucursalDestino = new Sucursal { idSucursal = unico() },
                productosEnvio = new List<ProductoEnvio> { new ProductoEnvio { idProducto = -7, codigoInterno = "P7", cantidadEnviar = 2 } }
            };
            // This shipment exists only locally, and the order is saved through OrdenModelo. Both
            // are expected in the remote after the two calls below.
            new EnvioModelo().insertarEnvioValidacion(envio, true, true, TipoConexion.LOCAL);
            var orden = new Orden { sucursal = new Sucursal { idSucursal = sucursal }, tipoOrden = TipoOrden.UNIFORME };
            orden.productos.Add(new ProductoOrden { idProducto = -11, cantidad = 4 });
            new OrdenModelo().guardar(orden);

            var modelo = new MovimientoSucursalModelo();
            modelo.enviosSucursal(sucursal);
            modelo.validarOT(sucursal);
            Assert.Equal(new[] { 1L }, new Consulta().de<long>("SELECT COUNT(*) FROM ProductoEnvio WHERE idEnvio = @idEnvio", envio, TipoConexion.BaseDatosRemota));
            Assert.True(new OrdenModelo().validarOrdenInternet(orden.idOrden, sucursal));
        }

        [Fact]
        public void inventarioPreciosYExistenciaDeLaSucursal()
        {
            long sucursal = unico(), codigo = unico();
            // The product is saved with existence 10 in a new branch; a 5-unit ENTRADA adjustment
            // follows.
            var producto = new Producto
            {
                codigoInterno = "PS" + codigo, codigoBarra = "CS" + codigo, descripcion = "Producto " + codigo, precioVenta = 20, precioCompra = 10, activo = true,
                fechaModificacion = DateTime.Now, unidad = new CfdiUnidad { idUnidad = 1 }, productoSucursal = new ProductoSucursal { idSucursal = sucursal, existencia = 10 },
                movimientoSucursal = new MovimientoSucursal { descripcion = "Prueba", usuarioCreacion = "PRUEBA", fechaCreacion = DateTime.Now, fechaModificacion = DateTime.Now }
            };
            long idProducto = new ProductoModelo().guardar(producto);
            new AjustesAlmacenModelo().guardar(new AjustesAlmacen { concepto = "ENTRADA", idSucursal = sucursal, idProducto = idProducto, cantidad = 5 });

            var modelo = new MovimientoSucursalModelo();
            // With prices, the inventory row reports existence 5 and price 20; without prices, the
            // same row has a null price.
            var conPrecio = modelo.inventarioSucursal(true).Single(i => i.idProducto == idProducto && i.idSucursal == sucursal);
            Assert.Equal(5, conPrecio.existencia);
            Assert.Equal(20, conPrecio.precio);
            Assert.Null(modelo.inventarioSucursal(false).Single(i => i.idProducto == idProducto && i.idSucursal == sucursal).precio);

            // preciosSucursal returns a DataTable whose precioVenta comes back as a double, hence
            // 20.0.
            var precio = modelo.preciosSucursal().Rows.Cast<DataRow>().Single(r => (string)r["codigoInterno"] == producto.codigoInterno);
            Assert.Equal(20.0, precio["precioVenta"]);

            // One row is updated for this branch, after which the product's existence reads 5.
            Assert.Equal(1, modelo.actualizarExistencia(sucursal));
            Assert.Equal(5, new ProductoModelo().productoPorId(idProducto, sucursal).productoSucursal.existencia);
        }
    }
}
