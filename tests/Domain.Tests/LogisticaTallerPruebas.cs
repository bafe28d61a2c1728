using System;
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

        static long sql(string comando, object parametros = null)
        {
            using (var db = new MySqlConnection(RepositorioBase.cadenaConexion(TipoConexion.LOCAL)))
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
    }
}
