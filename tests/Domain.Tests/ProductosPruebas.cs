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
using DataAccess.Repositories;
using Domain.Models;
using MySqlConnector;
using Xunit;

namespace Domain.Tests
{
    public class ProductosPruebas
    {
        static ProductosPruebas()
        {
            BaseDatos.preparar(TipoConexion.INTERNET);
            if (UsuarioLoginCache.sucursalActual == null)
                UsuarioLoginCache.sucursalActual = new Sucursal { idSucursal = 1 };
        }

        static long unico()
        {
            return new Random(Guid.NewGuid().GetHashCode()).Next(1000000, int.MaxValue);
        }

        static MovimientoSucursal movimiento(int estatus = 0)
        {
            return new MovimientoSucursal { descripcion = "Prueba", usuarioCreacion = "PRUEBA", usuarioModificacion = "PRUEBA", fechaCreacion = DateTime.Now, fechaModificacion = DateTime.Now, idSucursalOrigen = 1, estatus = estatus };
        }

        static Producto producto(double precioVenta = 20, double precioCompra = 10, long idSucursal = 1, bool activo = true, double existencia = 10)
        {
            long codigo = unico();
            return new Producto
            {
                codigoInterno = "PI" + codigo, codigoBarra = "CB" + codigo, descripcion = "Producto " + codigo, precioVenta = precioVenta, precioCompra = precioCompra,
                activo = activo, fechaModificacion = DateTime.Now, unidad = new CfdiUnidad { idUnidad = 1 },
                productoSucursal = new ProductoSucursal { idSucursal = idSucursal, existencia = existencia }, movimientoSucursal = movimiento()
            };
        }

        static long guardado(Producto p)
        {
            return new ProductoModelo().guardar(p);
        }

        static void conCopiaWeb(string parametro, Action accion)
        {
            var claves = new[] { Parametros.AFECTAR_INTERNET, parametro };
            UsuarioLoginCache.parametrosActivos.AddRange(claves);
            try { accion(); }
            finally { foreach (var clave in claves) UsuarioLoginCache.parametrosActivos.Remove(clave); }
        }

        [Fact]
        public void productoSeGuardaBuscaYEdita()
        {
            var modelo = new ProductoModelo();
            var p = producto();
            long id = modelo.guardar(p);
            Assert.True(id > 0);

            var leido = modelo.productoPorId(id, 1);
            Assert.Equal(p.codigoInterno, leido.codigoInterno);
            Assert.Equal(10, leido.productoSucursal.existencia);
            Assert.Null(modelo.productoPorId(long.MaxValue, 1));
            Assert.True(modelo.buscarProductoCodigo(p.codigoInterno, true));
            Assert.True(modelo.buscarProductoCodigo(p.codigoBarra, false));
            Assert.False(modelo.buscarProductoCodigo(p.codigoInterno, false));

            p.descripcion = "Editado";
            p.productoSucursal.existencia = 4;
            p.movimientoSucursal = movimiento();
            Assert.Equal(id, modelo.guardar(p));
            leido = modelo.productoPorId(id, 1);
            Assert.Equal("Editado", leido.descripcion);
            Assert.Equal(4, leido.productoSucursal.existencia);
        }

        [Fact]
        public void productoVentaCuentaSusPromocionesVigentes()
        {
            var p = producto();
            long id = guardado(p);
            var modelo = new ProductoModelo();
            Assert.Equal(0, modelo.productoVenta(p.codigoBarra).cuantasPromociones);

            new PromocionModelo().guardar(promocion(id, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)));
            var venta = modelo.productoVenta(p.codigoInterno);
            Assert.Equal(id.ToString(), venta.idProducto);
            Assert.Equal(1, venta.cuantasPromociones);
            Assert.Null(modelo.productoVenta("NO" + unico()));
        }

        [Fact]
        public void preciosPesoYContpaqiSeActualizanYLaValidacionSenalaPreciosBajos()
        {
            var modelo = new ProductoModelo();
            long id = guardado(producto());
            long correcto = guardado(producto());
            modelo.actualizarPrecioProducto(id, 8, 9, movimiento(), DateTime.Now);
            modelo.actualizarPrecioCompraProducto(id, 12, movimiento());
            modelo.actualizarPesoProducto(id, 2.5, movimiento());
            var p = modelo.productoPorId(id, 1);
            p.unidad.idUnidad = 7;
            p.codigoFiscal = "50202306";
            p.movimientoSucursal = movimiento();
            Assert.Equal(1, modelo.actualizarProductoContpaqi(p));

            p = modelo.productoPorId(id, 1);
            Assert.Equal(new[] { 8, 12, 2.5 }, new[] { p.precioVenta, p.precioCompra, p.peso });
            Assert.Equal(7, p.unidad.idUnidad);
            Assert.Equal("50202306", p.codigoFiscal);
            var invalidos = modelo.validacionPrecios(new List<string> { id.ToString(), correcto.ToString() });
            Assert.Equal(id, invalidos.Single().idProducto);
        }

        [Fact]
        public void catalogoEsComboSoloLlevaActivos()
        {
            long activo = guardado(producto());
            long inactivo = guardado(producto(activo: false));
            var modelo = new ProductoModelo();
            Assert.Contains(modelo.catalogo(false), c => c.idProducto == inactivo);
            var combo = modelo.catalogo(true).Select(c => c.idProducto).ToList();
            Assert.Contains(activo, combo);
            Assert.DoesNotContain(inactivo, combo);

            var disponibilidad = new DisponibilidadProductoModelo();
            var baja = new DisponibilidadProducto { descripcion = "Baja " + unico(), activo = true };
            int idBaja = disponibilidad.guardar(baja);
            baja.activo = false;
            Assert.Equal(idBaja, disponibilidad.guardar(baja));
            Assert.Contains(disponibilidad.catalogo(), d => d.idDisponibilidadProducto == idBaja && !d.activo);
            Assert.DoesNotContain(disponibilidad.catalogo(true), d => d.idDisponibilidadProducto == idBaja);
        }

        [Fact]
        public void comentariosYEntregasPendientesDelProducto()
        {
            var modelo = new ProductoModelo();
            long id = guardado(producto());
            long idComentario = modelo.guardarComentarioProducto(new ComentarioProducto { idProducto = id, comentario = "Frágil", usuario = "PRUEBA", fecha = DateTime.Now });
            Assert.Equal("Frágil", modelo.comentariosProducto(id).Single().comentario);
            Assert.Equal(1, modelo.eliminarComentarioProducto(idComentario));
            Assert.Empty(modelo.comentariosProducto(id));

            using (var conexion = new MySqlConnection(RepositorioBase.cadenaConexion(TipoConexion.LOCAL)))
            {
                conexion.Open();
                var comando = new MySqlCommand("INSERT INTO EntregaPendiente (idProducto, cantidad, entregado, fecha) VALUES (@id, 3, 0, NOW()), (@id, 5, 1, NOW())", conexion);
                comando.Parameters.AddWithValue("@id", id);
                comando.ExecuteNonQuery();
            }
            Assert.Equal(3, modelo.entregasPendientes(id).Single().cantidad);
        }

        [Fact]
        public void imagenSeGuardaSubeYBajaDelFtp()
        {
            var modelo = new ProductoModelo();
            long id = guardado(producto());
            string archivo = Path.GetTempFileName();
            File.WriteAllText(archivo, "imagen " + id);
            modelo.guardarImagen(id, archivo);
            string local = Path.Combine(Utils.carpetaArchivo(ArchivoFTP.imagenPRODUCTO), id + ".jpg");
            Assert.Equal("imagen " + id, File.ReadAllText(local));

            modelo.subirImagen(id);
            File.Delete(local);
            modelo.bajarImagen(id);
            Assert.Equal("imagen " + id, File.ReadAllText(local));
        }

        [Fact]
        public void productoSeCopiaALaWebYSeDescargaUnCambioDePrecio()
        {
            var p = producto();
            conCopiaWeb(Parametros.AFECTAR_INTERNET_PRODUCTOS, () => guardado(p));
            var web = new ProductoModelo { tipoConexion = TipoConexion.INTERNET };
            Assert.Equal(p.codigoInterno, web.productoPorId(p.idProducto, 1).codigoInterno);
            Assert.Equal(10, web.productoPorId(p.idProducto, 1).productoSucursal.existencia);

            p.precioVenta = 33;
            p.movimientoSucursal = movimiento(2);
            new ProductoModelo().guardaMigradoDescargado(p, TipoMovimiento.cambioPRECIO);
            Assert.Equal(33, new ProductoModelo().productoPorId(p.idProducto, 1).precioVenta);
            Assert.Equal(20, web.productoPorId(p.idProducto, 1).precioVenta);
        }

        static Proveedor proveedorDescargado(bool activo = true)
        {
            var proveedor = new Proveedor { persona = new Persona(), activo = activo, movimientoSucursal = movimiento(2) };
            new ProveedorModelo().guardaMigradoDescargado(proveedor, TipoMovimiento.ALTA);
            return proveedor;
        }

        [Fact]
        public void proveedorDescargadoSusProductosYCatalogo()
        {
            var modelo = new ProveedorModelo();
            var proveedor = proveedorDescargado(true);
            var inactivo = proveedorDescargado(false);
            Assert.Contains(modelo.catalogo(false), c => c.idProveedor == inactivo.idProveedor);
            Assert.DoesNotContain(modelo.catalogo(true), c => c.idProveedor == inactivo.idProveedor);
            Assert.Null(modelo.proveedorPorId(long.MaxValue));

            long idProducto = guardado(producto());
            new ProveedorProductoModelo().guardar(new ProveedorProducto { idProveedor = proveedor.idProveedor, idProducto = idProducto, idSucursal = 1 });
            var lista = (List<CatalogoProducto>)modelo.productosProveedor(proveedor.idProveedor, 1, false);
            Assert.Equal(idProducto, lista.Single().idProducto);
            var tablaProductos = (DataTable)modelo.productosProveedor(proveedor.idProveedor, 1, true);
            Assert.Equal(10.0, tablaProductos.Rows[0]["existencia"]);
        }

        [Fact]
        public void proveedorProductoNoSeDuplicaYSeElimina()
        {
            var modelo = new ProveedorProductoModelo();
            long idProducto = guardado(producto());
            var relacion = new ProveedorProducto { idProveedor = proveedorDescargado().idProveedor, idProducto = idProducto, idSucursal = 1 };
            long id = modelo.guardar(relacion);
            Assert.True(id > 0);
            Assert.Equal(-1, modelo.guardar(new ProveedorProducto { idProveedor = relacion.idProveedor, idProducto = idProducto, idSucursal = 1 }));
            Assert.Equal(id, modelo.guardar(relacion));
            Assert.Equal(relacion.idProveedor, modelo.proveedorProductoPorId(id).idProveedor);

            Assert.Equal(id, modelo.proveedoresProducto(idProducto, false, 1).Single().idProveedorProducto);
            Assert.Equal(1, modelo.eliminarProveedorProducto(id));
            Assert.Empty(modelo.proveedoresProducto(idProducto, false, 1));
        }

        [Fact]
        public void proveedorProductoSeDescargaEnLaWeb()
        {
            var relacion = new ProveedorProducto { idProveedor = unico(), idProducto = unico(), idSucursal = 1, movimientoSucursal = movimiento(2) };
            new ProveedorProductoModelo().guardar(relacion);
            var web = new ProveedorProductoModelo { tipoConexion = TipoConexion.INTERNET };
            web.guardaMigradoDescargado(relacion, TipoMovimiento.Registrar);
            Assert.Equal(relacion.idProducto, web.proveedorProductoPorId(relacion.idProveedorProducto).idProducto);
            relacion.movimientoSucursal = movimiento(2);
            web.guardaMigradoDescargado(relacion, TipoMovimiento.Eliminar);
            Assert.Null(web.proveedorProductoPorId(relacion.idProveedorProducto));
        }

        static Promocion promocion(long productoBase, DateTime inicio, DateTime fin, long idLinea = 0)
        {
            return new Promocion { productoBase = productoBase, idLinea = idLinea, descripcion = "2x1", precio = 10, fechaInicio = inicio, fechaFin = fin, activo = true, movimientoSucursal = movimiento() };
        }

        [Fact]
        public void promocionesVigentesPorProductoLineaYFechas()
        {
            var modelo = new PromocionModelo();
            long idProducto = unico(), idLinea = unico();
            var vigente = promocion(idProducto, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(5), idLinea);
            long id = modelo.guardar(vigente);
            var vencida = promocion(idProducto, new DateTime(2001, 1, 1), new DateTime(2001, 1, 31));
            modelo.guardar(vencida);

            Assert.Equal(id, modelo.buscarPromocion(vigente.consecutivo).idPromocion);
            Assert.Equal(vencida.consecutivo, modelo.promocionPorId(vencida.idPromocion).consecutivo);
            Assert.Equal(1, modelo.promocionExistente(idProducto));
            Assert.Equal(id, modelo.buscarPromocionProducto(idProducto).Single().idPromocion);
            Assert.Contains(modelo.obtenerLineasPromocion(), l => l.idLinea == idLinea);
            var enero = modelo.listaPromociones(new ReporteDTO { fechaInicio = new DateTime(2001, 1, 10), fechaFin = new DateTime(2001, 1, 20) });
            Assert.Contains(enero, p => p.idPromocion == vencida.idPromocion);
            Assert.DoesNotContain(enero, p => p.idPromocion == id);

            vencida.activo = false;
            vencida.movimientoSucursal = movimiento();
            Assert.Equal(vencida.idPromocion, modelo.guardar(vencida));
            Assert.False(modelo.promocionPorId(vencida.idPromocion).activo);
        }

        [Fact]
        public void produccionSeGuardaCancelaYReporta()
        {
            var modelo = new ProduccionModelo();
            var p = producto();
            long idProducto = guardado(p);
            var produccion = new Produccion { idProducto = idProducto, cantidad = 6, usuario = "PRUEBA", fecha = DateTime.Now, estatus = EstatusOrden.Pendiente };
            Assert.True(modelo.guardar(produccion) > 0);
            Assert.Equal(EstatusOrden.Pendiente, modelo.buscarProduccion(produccion.consecutivo).estatus);

            produccion.estatus = EstatusOrden.Cancelada;
            Assert.Equal(EstatusOrden.Cancelada, modelo.surtirCancelarProduccion(produccion).estatus);
            var fila = modelo.reporte(DateTime.Today, DateTime.Today.AddDays(1)).Single(r => r.consecutivo == produccion.consecutivo);
            Assert.Equal(p.descripcion, fila.descripcion);
            Assert.Equal(EstatusOrden.Cancelada, fila.estatus);
        }

        [Fact]
        public void ventaAtipicaSeGuardaYSeValida()
        {
            var modelo = new VentaAtipicaModelo();
            long idElemento = unico();
            Assert.Null(modelo.validarVentaAtipicaExistente(idElemento));
            long id = modelo.guardar(new VentaAtipica { idElemento = idElemento, motivo = "Volumen", usuario = "PRUEBA", fecha = DateTime.Now });
            Assert.Equal(id, modelo.validarVentaAtipicaExistente(idElemento).idVentaAtipica);
        }

        [Fact]
        public void paqueteConSusProductosYSuCopiaDescargada()
        {
            var modelo = new PaqueteModelo();
            var p = producto();
            long idProducto = guardado(p);
            var paquete = new Paquete { codigo = "PQ" + unico(), descripcion = "Paquete", precio = 50, movimientoSucursal = movimiento(2) };
            paquete.productos.Add(new ProductoPaquete { idProducto = idProducto, cantidad = 2 });
            long id = modelo.guardar(paquete);
            Assert.Equal(p.descripcion, modelo.productosPaquete(id).Single().descripcion);
            Assert.Contains(modelo.listadoPaquetes(), x => x.idPaquete == id);

            paquete.productos[0].cantidad = 3;
            paquete.movimientoSucursal = movimiento(2);
            Assert.Equal(id, modelo.guardar(paquete));
            var leido = modelo.buscarPaquetePorIdCodigo(0, paquete.codigo, true);
            Assert.Equal(3, leido.productos.Single().cantidad);

            var web = new PaqueteModelo { tipoConexion = TipoConexion.INTERNET };
            paquete.movimientoSucursal = movimiento(2);
            web.guardaMigradoDescargado(paquete, TipoMovimiento.crearMigradoDescarga);
            Assert.Equal(paquete.codigo, web.buscarPaquetePorIdCodigo(id, null, false).codigo);
        }

        [Fact]
        public void calendarioConteoPorSucursalYDia()
        {
            var modelo = new CalendarioConteoModelo();
            var conteo = new CalendarioConteo { idSucursal = unico(), fecha = DateTime.Today, descripcion = "Conteo" };
            long id = modelo.guardar(conteo);
            conteo.realizado = true;
            Assert.Equal(id, modelo.actualizar(conteo));
            var leido = modelo.listadoCalendario(new CalendarioConteo { idSucursal = conteo.idSucursal, fecha = DateTime.Today });
            Assert.True(leido.realizado);
            Assert.Null(modelo.listadoCalendario(new CalendarioConteo { idSucursal = conteo.idSucursal, fecha = DateTime.Today.AddDays(1) }));
        }

        [Fact]
        public void clasificacionAbcDelInventarioYCalendarioDeCompras()
        {
            long sucursal = unico();
            var mayor = producto(precioCompra: 80, idSucursal: sucursal);
            var menor = producto(precioCompra: 20, idSucursal: sucursal);
            guardado(mayor);
            guardado(menor);
            var modelo = new CalendarioClasificacionModelo();
            var ejecucion = new CalendarioClasificacion { idSucursal = sucursal, fechaEjecucion = DateTime.Now, usuario = "PRUEBA" };
            long id = modelo.guardar(ejecucion);
            Assert.Equal("A", new ProductoModelo().productoPorId(mayor.idProducto, sucursal).productoSucursal.clasificacion);
            Assert.Equal("B", new ProductoModelo().productoPorId(menor.idProducto, sucursal).productoSucursal.clasificacion);
            Assert.Contains(modelo.listaEjecuciones(), e => e.idCalendarioClasificacion == id);
            Assert.True(modelo.obtenerUltimaClasificacion().idCalendarioClasificacion >= id);
            var calculador = modelo.obtenerCalculadorCompras(ejecucion);
            Assert.Equal(2, calculador.Rows.Count);
            Assert.Equal(80.0, calculador.Rows[0]["porcentaje"]);

            long idProveedor = unico();
            new ProveedorProductoModelo().guardar(new ProveedorProducto { idProveedor = idProveedor, idProducto = menor.idProducto, idSucursal = sucursal });
            var compra = new CalendarioCompras { idProveedor = idProveedor, idSucursal = sucursal, fecha = DateTime.Today };
            compra.idCalendarioCompras = modelo.agregarCalendarioCompras(compra);
            Assert.Single(modelo.listaCalendarioCompras(compra));
            Assert.Equal(compra.idCalendarioCompras, modelo.obtenerCalendarioCompras(compra).idCalendarioCompras);
            Assert.Equal("B", modelo.proveedorCompras(compra).Rows[0]["clasificacion"]);
            Assert.Equal(1, modelo.eliminarCalendarioCompras(compra));
            Assert.Empty(modelo.listaCalendarioCompras(compra));
        }
    }
}
