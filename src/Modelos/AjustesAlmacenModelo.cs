using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;
using Common.Objetos;
using Common.ValueObjects;

namespace Domain.Models
{
    /// <summary>
    /// Writes stock movements for each kind of document. Most calls pass the instance connection,
    /// which defaults to the enum's default value.
    /// </summary>
    public class AjustesAlmacenModelo : ModoConexion
    {
        #region Atributos
        private IRepositorioAjustesAlmacen repositorioAjustesAlmacen;
        /// <summary>
        /// Each instance creates its own AjustesTallerModelo with its own default connection.
        /// </summary>
        private AjustesTallerModelo ajustesTallerModelo = new AjustesTallerModelo();
        #endregion

        #region Constructor
        public AjustesAlmacenModelo()
        {
            repositorioAjustesAlmacen = new RepositorioAjustesAlmacen();
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Guarda los datos del movimiento en almacén
        /// </summary>
        /// <param name="ajustesAlmacen">Datos que serán guardados</param>
        /// <returns>El número del movimiento en almacén guardado</returns>
        public int guardar(AjustesAlmacen ajustesAlmacen)
        {
            // The long id is cast to int unchecked, so a value above int.MaxValue wraps.
            return (int)repositorioAjustesAlmacen.entityAdd(ajustesAlmacen, this.tipoConexion);
        }

        /// <summary>
        /// Guarda los movimientos de almacén del ticket
        /// </summary>
        /// <param name="ticketDTO">Datos del ticket</param>
        /// <param name="productosTicket">Productos del ticket</param>
        /// <returns>Número de Registros Guardados</returns>
        public int guardarMovimientosTicket(TicketDTO ticketDTO, IEnumerable<ProductoTicket> productosTicket)
        {
            // No connection is passed, so setting tipoConexion on this instance has no effect on
            // ticket movements.
            return repositorioAjustesAlmacen.guardarMovimientosTicket(ticketDTO, productosTicket);
        }

        /// <summary>
        /// Guarda los movimientos de almacén de la remisión
        /// </summary>
        /// <param name="remisionDTO">Datos de la remisión</param>
        /// <param name="productosRemision">Productos de la Remisión</param>
        /// <param name="vieneDeModificacion">Indica si el pedido viene de una modificacion a la remision</param>
        /// <returns>Número de Registros Guardados</returns>
        public int guardarMovimientosRemision(RemisionDTO remisionDTO, IEnumerable<ProductoRemision> productosRemision, bool vieneDeModificacion = false)
        {
            return repositorioAjustesAlmacen.guardarMovimientosRemision(remisionDTO, productosRemision, this.tipoConexion, vieneDeModificacion);
        }

        /// <summary>
        /// Guarda los movimientos de almacén de una remisión no entregada
        /// </summary>
        /// <param name="remisionDTO"></param>
        /// <param name="productosEnvio"></param>
        /// <param name="vieneDeModificacion"></param>
        /// <returns></returns>
        public int guardarMovimientosRemisionNoEntregado(RemisionDTO remisionDTO, IEnumerable<ProductoEnvio> productosEnvio, bool vieneDeModificacion = false)
        {
            return repositorioAjustesAlmacen.guardarMovimientosRemisionNoEntregado(remisionDTO, productosEnvio, this.tipoConexion, vieneDeModificacion);
        }

        /// <summary>
        /// Guarda los movimientos de un Envio
        /// </summary>
        /// <param name="envio"></param>
        /// <returns></returns>
        public int guardarMovimientosFrente(Envio envio, TipoEnvio tipoEnvio = TipoEnvio.NINGUNO)
        {
            // NINGUNO is the default. EnvioModelo passes ELIMINADO when returning the stock of an
            // earlier envio.
            return repositorioAjustesAlmacen.guardarMovimientosFrente(envio, tipoEnvio, this.tipoConexion);
        }

        /// <summary>
        /// Guarda los movimientos de almacén del traspaso
        /// </summary>
        /// <param name="traspasoDTO">Datos del traspaso</param>
        /// <param name="productoTraspaso">Productos del traspaso</param>
        /// <returns>Número de Registros Guardados</returns>
        public int guardarMovimientosTraspaso(TraspasoDTO traspasoDTO, IEnumerable<ProductoTraspaso> productoTraspaso)
        {
            return repositorioAjustesAlmacen.guardarMovimientosTraspaso(traspasoDTO, productoTraspaso, this.tipoConexion);
        }

        /// <summary>
        /// Guarda los movimientos de almacén del traspaso de uniformes
        /// </summary>
        /// <param name="traspasoDTO">Datos del traspaso</param>
        /// <param name="productoTraspaso">Productos del traspaso</param>
        /// <returns>Número de Registros Guardados</returns>
        public int guardarMovimientosTraspasoUniforme(TraspasoDTO traspasoDTO, IEnumerable<UniformeTraspaso> productoTraspaso)
        {
            return repositorioAjustesAlmacen.guardarMovimientosTraspasoUniforme(traspasoDTO, productoTraspaso, this.tipoConexion);
        }

        /// <summary>
        /// Guarda los movimientos de almacén de la orden surtida
        /// </summary>
        /// <param name="orden">Datos de la Órden</param>
        /// <returns>Número de Registros Guardados</returns>
        public int guardarMovimientosOrdenSurtida(Orden orden)
        {
            // UNIFORME orders go through the uniform variant; every other order type uses the
            // general one.
            if (orden.tipoOrden == TipoOrden.UNIFORME)
            {
                //Si es una orden de uniformes, se guardan los movimientos de uniformes que se surtieron
                return repositorioAjustesAlmacen.guardarMovimientosOrdenSurtidaUniforme(orden, this.tipoConexion);
            }
            else
            {
                return repositorioAjustesAlmacen.guardarMovimientosOrdenSurtida(orden, this.tipoConexion);
            }
        }

        /// <summary>
        /// Guarda los movimientos de almacén de la Devolución
        /// </summary>
        /// <param name="devolucion">Datos de la Devolución</param>
        /// <returns>Número de Registros Guardados</returns>
        public int guardarMovimientosDevolucion(Devolucion devolucion)
        {
            return repositorioAjustesAlmacen.guardarMovimientosDevolucion(devolucion, this.tipoConexion);
        }
                        
        /// <summary>
        /// Guarda los movimientos en AjustesAlmacen
        /// </summary>
        /// <param name="ajustesAlmacen">Datos para guardar los movimientos del inventario</param>
        /// <returns>Número de Registros Guardados</returns>
        public int guardarMovimientosAjustesAlmacen(AjustesAlmacen ajustesAlmacen)
        {
            return repositorioAjustesAlmacen.guardarMovimientosAjustesAlmacen(ajustesAlmacen, this.tipoConexion);
        }

        /// <summary>
        /// Guarda los movimientos en AjustesAlmacen por uso interno
        /// </summary>
        /// <param name="usoInterno">Datos para guardar los movimientos del inventario</param>
        /// <returns>Número de Registros Guardados</returns>
        public int guardarMovimientosUsoInterno(UsoInterno usoInterno)
        {
            // No connection is passed, so setting tipoConexion on this instance has no effect
            // here.
            return repositorioAjustesAlmacen.guardarMovimientosUsoInterno(usoInterno);
        }

        /// <summary>
        /// Guarda los movimientos en AjustesAlmacen por material dañado.
        /// </summary>
        /// <param name="materialDaniado">Datos para guardar los movimientos del inventario</param>
        /// <returns>Número de Registros Guardados</returns>
        public int guardarMovimientosMaterialDaniado(MaterialDaniado materialDaniado)
        {
            return repositorioAjustesAlmacen.guardarMovimientosMaterialDaniado(materialDaniado, this.tipoConexion);
        }

        /// <summary>
        /// Guarda los movimientos en AjustesAlmacen por adquisión del empleado.
        /// </summary>
        /// <param name="adquisicionEmpleado">Datos para guardar los movimientos del inventario</param>
        /// <returns>Número de Registros Guardados</returns>
        public int guardarMovimientosAdquisicion(AdquisicionEmpleado adquisicionEmpleado)
        {
            return repositorioAjustesAlmacen.guardarMovimientosAdquisicion(adquisicionEmpleado, this.tipoConexion);
        }

        /// <summary>
        /// Guarda los movimientos en AjustesAlmacen por vale al trabajador.
        /// </summary>
        /// <param name="vale">Datos para guardar los movimientos del inventario</param>
        /// <returns>Número de Registros Guardados</returns>
        public int guardarMovimientosVale(Vale vale)
        {
            return repositorioAjustesAlmacen.guardarMovimientosVale(vale, this.tipoConexion);
        }

        /// <summary>
        /// Guarda los movimientos en AjustesAlmacen por vale de consumo (Talleres)
        /// </summary>
        /// <param name="consumo">Datos para guardar los movimientos del inventario</param>
        /// <returns>Número de Registros Guardados</returns>
        public int guardarMovimientosConsumo(Consumo consumo)
        {
            return repositorioAjustesAlmacen.guardarMovimientosConsumo(consumo, this.tipoConexion);
        }

        /// <summary>
        /// Guarda los movimientos en AjustesAlmacen donde un movimiento puede tener X cantidad de movimientos contrarios.
        /// </summary>
        /// <param name="movimientosContrarios">Lista de diccionarios de los movimientos contrarios.</param>
        /// <returns>Número de Registros Guardados</returns>
        public int guardarMovimientosContrarios(List<MovimientoContrarioDTO> movimientosContrarios)
        {
            // One movement may carry any number of opposite movements, and the whole list is
            // written in one call.
            return repositorioAjustesAlmacen.guardarMovimientosContrarios(movimientosContrarios, this.tipoConexion);
        }

        /// <summary>
        /// Guarda los movimientos contrarios cuando se le quita el surtido a una orden.
        /// </summary>
        /// <param name="orden">Datos de la Órden</param>
        /// <returns>Número de Registros Guardados</returns>
        public int guardarMovimientosOrdenQuitarSurtido(Orden orden)
        {
            // Mirrors guardarMovimientosOrdenSurtida, so an order must take the same uniform or
            // general path to reverse what it wrote.
            if (orden.tipoOrden == TipoOrden.UNIFORME)
            {
                //Si es una orden de uniformes, se guardan los movimientos de uniformes que se surtieron
                return repositorioAjustesAlmacen.guardarMovimientosOrdenQuitarSurtidoUniforme(orden, this.tipoConexion);
            }
            else
            {
                return repositorioAjustesAlmacen.guardarMovimientosOrdenQuitarSurtido(orden, this.tipoConexion);
            }
        }

        /// <summary>
        /// Guarda los movimientos de la producción en almacén.
        /// </summary>
        /// <param name="produccion">Datos para guardar los movimientos del inventario</param>
        /// <returns>Número de Registros Guardados</returns>
        public int guardarMovimientosProduccion(Produccion produccion)
        {
            return repositorioAjustesAlmacen.guardarMovimientosProduccion(produccion, this.tipoConexion);
        }
        #endregion
    }
}
