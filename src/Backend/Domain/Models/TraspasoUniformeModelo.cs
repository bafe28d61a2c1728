/*
 * Forwards uniform-transfer operations to a repository and adds warehouse side effects. Creating a
 * transfer on any connection other than MySQL records warehouse movements for its products. A
 * successful cancellation first marks the transfer's flow as Cancelado and then records warehouse
 * movements again. Flow lookups attach per-trip product totals taken from RemisionModelo.
 */
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using System.Collections.Generic;

namespace Domain.Models
{
    public class TraspasoUniformeModelo : ModoConexion
    {
        private IRepositorioTraspasoUniforme repositorioTraspasoUniforme;

        public TraspasoUniformeModelo()
        {
            repositorioTraspasoUniforme = new RepositorioTraspasoUniforme();
        }

        /// <summary>
        /// A null result counts as failure. The warehouse movements use the DTO the repository
        /// returns together with the products of the input transfer, and are skipped for any accion
        /// other than Creacion.
        /// </summary>
        public TraspasoDTO guardar(TraspasoUniforme traspaso)
        {
            TraspasoDTO resultado = repositorioTraspasoUniforme.guardar(traspaso, tipoConexion);
            if (resultado != null && traspaso.accion == AccionesTraspaso.Creacion && tipoConexion != TipoConexion.MySQL)
            {
                AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                ajustesAlmacenModelo.guardarMovimientosTraspasoUniforme(resultado, traspaso.productosTraspaso);
            }
            return resultado;
        }

        public TraspasoUniforme buscar(TraspasoDTO traspasoDTO)
        {
            return repositorioTraspasoUniforme.buscar(traspasoDTO, tipoConexion);
        }

        /// <summary>
        /// This call, like cancelar and validarOrden, passes no tipoConexion to the repository.
        /// </summary>
        public void actualizarNumeroImpresion(long idTraspaso, string impresora, EstatusVentas estatusTraspaso)
        {
            repositorioTraspasoUniforme.actualizarNumeroImpresion(idTraspaso, impresora, estatusTraspaso);
        }

        /// <summary>
        /// traspasoDTO comes from the caller rather than the repository, so it must describe the
        /// same transfer as traspaso. On a result above zero, the flow update runs before the
        /// warehouse movements; a failed cancel does neither.
        /// </summary>
        public long cancelar(TraspasoUniforme traspaso, TraspasoDTO traspasoDTO)
        {
            long resultado = repositorioTraspasoUniforme.cancelar(traspaso);
            if (resultado > 0)
            {
                FlujoTraspasoUniforme flujoTraspaso = new FlujoTraspasoUniforme();
                // Only the id, motivoCancelacion and the Cancelado status are filled in before the
                // object is passed to updateFlujoTraspaso.
                flujoTraspaso.idTraspasoUniforme = traspaso.idTraspasoUniforme;
                flujoTraspaso.motivoCancelacion = traspaso.motivoCancelacion;
                flujoTraspaso.estatus = FlujoPedido.Cancelado;
                updateFlujoTraspaso(flujoTraspaso);

                AjustesAlmacenModelo ajustesAlmacenModelo = new AjustesAlmacenModelo();
                ajustesAlmacenModelo.guardarMovimientosTraspasoUniforme(traspasoDTO, traspaso.productosTraspaso);
            }
            return resultado;
        }


        public int validarOrden(long numeroOrden, long idSucursalDestino)
        {
            return repositorioTraspasoUniforme.validarOrden(numeroOrden, idSucursalDestino);
        }

        public int asignarChofer(TraspasoUniforme traspaso)
        {
            return repositorioTraspasoUniforme.asignarChofer(traspaso, tipoConexion);
        }

        public FlujoTraspasoUniforme obtenerFlujoTraspaso(long idTraspaso, int numeroViaje)
        {
            // Product totals for the trip are attached only when a flow exists for that transfer
            // and trip number; otherwise null is returned as is.
            FlujoTraspasoUniforme flujoTraspaso = repositorioTraspasoUniforme.obtenerFlujoTraspaso(idTraspaso, numeroViaje, tipoConexion);
            if (flujoTraspaso != null)
            {
                flujoTraspaso.productosViaje = new RemisionModelo().productosEnvioTotales(idTraspaso, numeroViaje);
            }
            return flujoTraspaso;
        }

        public FlujoTraspasoUniforme registrarFlujo(TraspasoUniforme traspaso)
        {
            return repositorioTraspasoUniforme.registrarFlujo(traspaso, tipoConexion);
        }

        public FlujoTraspasoUniforme updateFlujoTraspaso(FlujoTraspasoUniforme flujoTraspaso)
        {
            return repositorioTraspasoUniforme.updateFlujoTraspaso(flujoTraspaso, tipoConexion);
        }

        public int numeroViajesActual(long idTraspaso)
        {
            return repositorioTraspasoUniforme.numeroViajesActual(idTraspaso, tipoConexion);
        }

        public FlujoTraspasoUniforme replicarFlujo(FlujoTraspasoUniforme flujoTraspaso, bool esFaltante)
        {
            return repositorioTraspasoUniforme.replicarFlujo(flujoTraspaso, esFaltante, tipoConexion);
        }

        /// <summary>
        /// Regresa un flujo a un estatus entes de recoleccion al almacén
        /// </summary>
        /// <param name="idTraspaso"></param>
        /// <param name="estatus"></param>
        /// <param name="numeroViaje"></param>
        /// <returns></returns>
        public int regresarFlujoTraspasos(long idTraspaso, FlujoPedido estatus, int numeroViaje)
        {
            return repositorioTraspasoUniforme.regresarFlujoTraspasos(idTraspaso, estatus, numeroViaje, tipoConexion);
        }

        public List<FlujoTraspasoUniforme> obtenerFlujosTraspaso(long idTraspaso)
        {
            return repositorioTraspasoUniforme.obtenerFlujosTraspaso(idTraspaso, tipoConexion);
        }

    }
}
