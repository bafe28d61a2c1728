/*
 * Mirrors IRepositorioTraspaso member for member by name, with TraspasoUniforme and
 * FlujoTraspasoUniforme in place of Traspaso and FlujoTraspaso. Both interfaces use TraspasoDTO.
 * The one signature that differs is actualizarNumeroImpresion. As in IRepositorioTraspaso,
 * actualizarNumeroImpresion, cancelar and validarOrden take no TipoConexion.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioTraspasoUniforme
    {
        /// <summary>
        /// Takes an EstatusVentas and no numeroViaje, unlike IRepositorioTraspaso, whose version
        /// takes a FlujoPedido and a numeroViaje.
        /// </summary>
        void actualizarNumeroImpresion(long idTraspaso, string impresora, EstatusVentas estatusTraspaso);
        int asignarChofer(TraspasoUniforme traspaso, TipoConexion tipoConexion);
        /// <summary>
        /// Takes the same TraspasoDTO type that IRepositorioTraspaso.buscar takes, but returns a
        /// TraspasoUniforme.
        /// </summary>
        TraspasoUniforme buscar(TraspasoDTO traspasoDTO, TipoConexion tipoConexion);
        long cancelar(TraspasoUniforme traspaso);
        TraspasoDTO guardar(TraspasoUniforme traspaso, TipoConexion tipoConexion);
        int numeroViajesActual(long idTraspaso, TipoConexion tipoConexion);
        List<FlujoTraspasoUniforme> obtenerFlujosTraspaso(long idTraspaso, TipoConexion tipoConexion);
        FlujoTraspasoUniforme obtenerFlujoTraspaso(long idTraspaso, int numeroViaje, TipoConexion tipoConexion);
        FlujoTraspasoUniforme registrarFlujo(TraspasoUniforme traspaso, TipoConexion tipoConexion);
        /// <summary>
        /// Takes a FlujoPedido estatus, the same status type that IRepositorioTraspaso uses, even
        /// though actualizarNumeroImpresion here uses EstatusVentas.
        /// </summary>
        int regresarFlujoTraspasos(long idTraspaso, FlujoPedido estatus, int numeroViaje, TipoConexion tipoConexion);
        /// <summary>
        /// Keeps the esFaltante flag of IRepositorioTraspaso.replicarFlujo and returns a
        /// FlujoTraspasoUniforme.
        /// </summary>
        FlujoTraspasoUniforme replicarFlujo(FlujoTraspasoUniforme flujoTraspaso, bool esFaltante, TipoConexion tipoConexion);
        FlujoTraspasoUniforme updateFlujoTraspaso(FlujoTraspasoUniforme flujoTraspaso, TipoConexion tipoConexion);
        int validarOrden(long numeroOrden, long idSucursalDestino);
    }
}
