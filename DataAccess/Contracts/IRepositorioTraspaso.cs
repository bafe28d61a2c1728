/*
 * Defines access to Traspaso records and their per-viaje FlujoTraspaso entries, addressed by
 * idTraspaso and numeroViaje. actualizarNumeroImpresion, cancelar and validarOrden take no
 * TipoConexion.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioTraspaso
    {
        /// <summary>
        /// Takes a FlujoPedido status and a numeroViaje. The IRepositorioTraspasoUniforme version
        /// takes an EstatusVentas and no numeroViaje.
        /// </summary>
        void actualizarNumeroImpresion(long idTraspaso, string impresora, FlujoPedido estatusTraspaso, int numeroViaje);
        int asignarChofer(Traspaso traspaso, TipoConexion tipoConexion);
        Traspaso buscar(TraspasoDTO traspasoDTO, TipoConexion tipoConexion);
        long cancelar(Traspaso traspaso);
        TraspasoDTO guardar(Traspaso traspaso, TipoConexion tipoConexion);
        int numeroViajesActual(long idTraspaso, TipoConexion tipoConexion);
        List<FlujoTraspaso> obtenerFlujosTraspaso(long idTraspaso, TipoConexion tipoConexion);
        FlujoTraspaso obtenerFlujoTraspaso(long idTraspaso, int numeroViaje, TipoConexion tipoConexion);
        /// <summary>
        /// Returns a FlujoTraspaso. replicarFlujo and updateFlujoTraspaso take and return that
        /// type, so results can be chained.
        /// </summary>
        FlujoTraspaso registrarFlujo(Traspaso traspaso, TipoConexion tipoConexion);
        int regresarFlujoTraspasos(long idTraspaso, FlujoPedido estatus, int numeroViaje, TipoConexion tipoConexion);
        /// <summary>
        /// Adds an esFaltante flag that IRepositorioRemision's replicarFlujo does not have.
        /// </summary>
        FlujoTraspaso replicarFlujo(FlujoTraspaso flujoTraspaso, bool esFaltante, TipoConexion tipoConexion);
        FlujoTraspaso updateFlujoTraspaso(FlujoTraspaso flujoTraspaso, TipoConexion tipoConexion);
        /// <summary>
        /// Takes a numeroOrden and a destination sucursal, returns an int, and takes no connection
        /// argument.
        /// </summary>
        int validarOrden(long numeroOrden, long idSucursalDestino);
    }
}
