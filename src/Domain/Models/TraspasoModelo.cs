/*
 * Manages transfers between branches and their per-trip flow records through RepositorioTraspaso,
 * mostly with the connection mode inherited from ModoConexion. Saving a generated transfer and
 * cancelling one both write warehouse movements through AjustesAlmacenModelo once the repository
 * step succeeds. Flow records are keyed by transfer and trip number, and fetching one also
 * attaches that trip's product totals from RemisionModelo.
 */
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    public class TraspasoModelo: ModoConexion
    {
        //consumiendo repositorio de datos
        private IRepositorioTraspaso repositorioTraspaso;
        public TraspasoModelo()
        {
            repositorioTraspaso = new RepositorioTraspaso();
        }

        /// <summary>
        /// Warehouse movements are written only when all three hold: the save returns a DTO, the
        /// action is GenerarTraspaso, and this instance is not on BaseDatosRemota. Saves on the
        /// remote connection, or for other actions, record no movements.
        /// </summary>
        public TraspasoDTO guardar(Traspaso traspaso)
        {
            TraspasoDTO traspasoDTO = this.repositorioTraspaso.guardar(traspaso, this.tipoConexion);

            if (traspasoDTO != null && traspaso.accion == Common.ValueObjects.AccionesTraspaso.GenerarTraspaso && this.tipoConexion != TipoConexion.BaseDatosRemota)
            {
                AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                ajustesAlmacenModelo.guardarMovimientosTraspaso(traspasoDTO, traspaso.productosTraspaso);
            }
               
            return traspasoDTO;
        }
        public Traspaso buscar(TraspasoDTO traspasoDTO)
        {
            return repositorioTraspaso.buscar(traspasoDTO, this.tipoConexion);
        }
        /// <summary>
        /// Passes no connection mode; cancelar's repository call and validarOrden do the same.
        /// </summary>
        public void actualizarNumeroImpresion(long idTraspaso, string impresora, FlujoPedido estatusTraspaso, int numeroViaje)
        {
            this.repositorioTraspaso.actualizarNumeroImpresion(idTraspaso, impresora, estatusTraspaso, numeroViaje);
        }
        /// <summary>
        /// On a positive result, a flow record with status Cancelado and the transfer's
        /// cancellation reason is written through updateFlujoTraspaso. Warehouse movements are then
        /// recorded from the caller's traspasoDTO and the transfer's product list. A result of 0 or
        /// less is returned with neither step done.
        /// </summary>
        public long cancelar(Traspaso traspaso, TraspasoDTO traspasoDTO)
        {
            long resultado = this.repositorioTraspaso.cancelar(traspaso);
            if (resultado > 0)
            {
                FlujoTraspaso flujoTraspaso = new FlujoTraspaso();
                flujoTraspaso.idTraspaso = traspaso.idTraspaso;
                flujoTraspaso.motivoCancelacion = traspaso.motivoCancelacion;
                flujoTraspaso.estatus = FlujoPedido.Cancelado;
                updateFlujoTraspaso(flujoTraspaso);

                AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                ajustesAlmacenModelo.guardarMovimientosTraspaso(traspasoDTO, traspaso.productosTraspaso);
            }

            return resultado;    
        }

        public int validarOrden(long numeroOrden, long idSucursalDestino)
        {
            return repositorioTraspaso.validarOrden(numeroOrden, idSucursalDestino);
        }

        public int asignarChofer(Traspaso traspaso)
        {
            return this.repositorioTraspaso.asignarChofer(traspaso, this.tipoConexion);
        }

        /// <summary>
        /// Returns null when no flow exists for this transfer and trip. Otherwise productosViaje is
        /// filled from RemisionModelo.productosEnvioTotales for the same transfer id and trip
        /// number.
        /// </summary>
        public FlujoTraspaso obtenerFlujoTraspaso(long idTraspaso, int numeroViaje) {
            var flujo = repositorioTraspaso.obtenerFlujoTraspaso(idTraspaso, numeroViaje, tipoConexion);
            if (flujo != null)
            {
                RemisionModelo remisionModelo = new RemisionModelo();
                flujo.productosViaje = remisionModelo.productosEnvioTotales(idTraspaso, numeroViaje);
            }
            
            return flujo;
        }
        public FlujoTraspaso registrarFlujo(Traspaso traspaso)
        {
            return repositorioTraspaso.registrarFlujo(traspaso, tipoConexion);
        }
        public FlujoTraspaso updateFlujoTraspaso(FlujoTraspaso flujoTraspaso)
        {
            return repositorioTraspaso.updateFlujoTraspaso(flujoTraspaso, tipoConexion);
        }
        public int numeroViajesActual(long idTraspaso)
        {
            return repositorioTraspaso.numeroViajesActual(idTraspaso, tipoConexion);
        }
        /// <summary>
        /// esFaltante is handed to the repository unchanged, together with the flow to replicate
        /// and the inherited connection mode.
        /// </summary>
        public FlujoTraspaso replicarFlujo(FlujoTraspaso flujoTraspaso, bool esFaltante)
        {
            return repositorioTraspaso.replicarFlujo(flujoTraspaso, esFaltante, tipoConexion);
        }

        public int regresarFlujoTraspasos(long idTraspaso, FlujoPedido estatus, int numeroViaje)
        {
            return repositorioTraspaso.regresarFlujoTraspasos(idTraspaso, estatus, numeroViaje, tipoConexion);
        }

        public List<FlujoTraspaso> obtenerFlujosTraspaso(long idTraspaso)
        {
            return repositorioTraspaso.obtenerFlujosTraspaso(idTraspaso, tipoConexion);
        }
    }
}
