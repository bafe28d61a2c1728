/*
 * Integration tests for MovimientoSucursalModelo against the WEB connection, which the static
 * constructor prepares once. Each test builds a movement through nuevo with a random model code
 * from codigoUnico, so lookups by mode and code match only rows that test wrote. The tests cover
 * save, update and list in sequence, an update of an id with no row, and a model on its default
 * connection not seeing rows saved through WEB.
 */
using System;
using System.Linq;
using Common.Entities;
using Common.ValueObjects;
using Domain.Models;
using Xunit;

namespace Domain.Tests
{
    public class MovimientoSucursalPruebas
    {
        static MovimientoSucursalPruebas()
        {
            BaseDatos.preparar(TipoConexion.WEB);
        }

        /// <summary>
        /// Seeding from a new Guid's hash gives each call its own seed; the result lies in
        /// [1000000, int.MaxValue) because Next excludes its upper bound.
        /// </summary>
        static int codigoUnico()
        {
            return new Random(Guid.NewGuid().GetHashCode()).Next(1000000, int.MaxValue);
        }

        static MovimientoSucursal nuevo(int codigoModelo)
        {
            return new MovimientoSucursal
            {
                modoMovimiento = ModoMovimiento.Descargar,
                tipoMovimiento = TipoMovimiento.Registrar,
                idEntidad = 7,
                codigoModelo = codigoModelo,
                descripcion = "Alta de prueba",
                idSucursalOrigen = 1,
                usuarioCreacion = "PRUEBA",
                fechaCreacion = DateTime.Now,
                usuarioModificacion = "PRUEBA",
                fechaModificacion = DateTime.Now
            };
        }

        [Fact]
        public void guardaActualizaYListaPorModoEIdentificador()
        {
            var modelo = new MovimientoSucursalModelo();
            int codigo = codigoUnico();
            var movimiento = nuevo(codigo);

            // guardar returns the new id and also writes it back into the entity, and the later
            // actualizar call depends on that.
            long id = modelo.guardar(movimiento);
            Assert.True(id > 0);
            Assert.Equal(id, movimiento.idMovimientoSucursal);
            Assert.True(modelo.validarEjecucionExistente(id));

            movimiento.estatus = 2;
            movimiento.descripcion = "Actualizado";
            Assert.Equal(id, modelo.actualizar(movimiento));

            var lista = modelo.listaMovimientos(ModoMovimiento.Descargar, codigo).ToList();
            Assert.Single(lista);
            Assert.Equal("Actualizado", lista[0].descripcion);
            Assert.Equal(2, lista[0].estatus);
            Assert.Equal(TipoMovimiento.Registrar, lista[0].tipoMovimiento);
            // The same code under the Normal mode must return nothing, so the listing filters on
            // mode as well as code.
            Assert.Empty(modelo.listaMovimientos(ModoMovimiento.Normal, codigo));
        }

        [Fact]
        public void actualizarSinRegistroRegresaCeroYNoExiste()
        {
            var modelo = new MovimientoSucursalModelo();
            var movimiento = nuevo(codigoUnico());
            // An id this high is assumed to match no row, so actualizar reports 0 and the
            // existence check is false.
            movimiento.idMovimientoSucursal = long.MaxValue - 1;
            Assert.Equal(0, modelo.actualizar(movimiento));
            Assert.False(modelo.validarEjecucionExistente(movimiento.idMovimientoSucursal));
        }

        [Fact]
        public void cadaModoUsaSuPropiaBase()
        {
            int codigo = codigoUnico();
            var web = new MovimientoSucursalModelo { tipoConexion = TipoConexion.WEB };
            web.guardar(nuevo(codigo));

            Assert.Single(web.listaMovimientos(ModoMovimiento.Descargar, codigo));
            // A model created without setting tipoConexion must not find the row, so this passes
            // only while its default connection is a different database from WEB.
            Assert.Empty(new MovimientoSucursalModelo().listaMovimientos(ModoMovimiento.Descargar, codigo));
        }
    }
}
