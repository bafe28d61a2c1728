/*
 * Declares the repository contract for Envio records. It covers lookups by id, consecutivo and
 * remision, one cambiarEstatus member per state, viaje replication, and sent and received listings
 * for a sucursal. Every member takes a TipoConexion. In pedidosEnviados and pedidosRecibidos it
 * comes before the trailing parameters instead of last, so positional callers must keep that
 * order. Most status changes return void, while cambiarEstatusImpreso, cambiarEstatusPago and
 * cambiarEstatusPorEliminarEnvioCobro return results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common.Catalogs;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioEnvio
    {
        int actualizarNumeroImpresionEnvioRemision(long idEnvio, long idRemision, TipoConexion tipoConexion);
        List<InformacionEnvioDTO> buscarEnvioExistente(EnvioDTO envioDTO, TipoConexion tipoConexion);
        DataTable buscarEnviosCobro(long idSucusal, DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion);
        Remision buscarRemisionEnvio(RemisionDTO remisionDTO, TipoConexion tipoConexion);
        /// <summary>
        /// cambiarEstatusBloqueo, Cargado, Cliente, EnRuta, Entregado and Proceso each take the
        /// Envio and return void.
        /// </summary>
        void cambiarEstatusBloqueo(Envio envio, TipoConexion tipoConexion);
        void cambiarEstatusCargado(Envio envio, TipoConexion tipoConexion);
        void cambiarEstatusCliente(Envio envio, TipoConexion tipoConexion);
        void cambiarEstatusEnRuta(Envio envio, TipoConexion tipoConexion);
        void cambiarEstatusEntregado(Envio envio, TipoConexion tipoConexion);
        int cambiarEstatusImpreso(long idEnvio, TipoConexion tipoConexion);
        bool cambiarEstatusPago(Envio envio, TipoConexion tipoConexion);
        /// <summary>
        /// Takes the Envio plus a sucursal id and a count of existing envios, and returns a bool.
        /// </summary>
        bool cambiarEstatusPorEliminarEnvioCobro(Envio envio, long idSucursal, int cuantosEnviosExistentes, TipoConexion tipoConexion);
        void cambiarEstatusProceso(Envio envio, TipoConexion tipoConexion);
        int eliminarEnvioExistente(long idRemision, TipoEnvio tipoEnvio, TipoConexion tipoConexion);
        long entityAdd(Envio envio, TipoConexion tipoConexion);
        long entityUpdate(Envio envio, TipoConexion tipoConexion);
        /// <summary>
        /// The two bools insertarEnvio and insertarProductos tell the implementation whether to
        /// write the envio, its products, or both.
        /// </summary>
        long insertarEnvioValidacion(Envio envio, bool insertarEnvio, bool insertarProductos, TipoConexion tipoConexion);
        int numeroViajesActual(long idRemision, TipoConexion tipoConexion);
        Envio obtenerEnvioPorConsecutivo(EnvioDTO envioDTO, TipoConexion tipoConexion);
        FlujoPedido obtenerEstatusEnvio(long idEnvio, TipoConexion tipoConexion);
        /// <summary>
        /// The vieneDeVentana flag is passed alongside the id.
        /// </summary>
        Envio obtenerInformacionEnvio(long idEnvio, bool vieneDeVentana, TipoConexion tipoConexion);
        /// <summary>
        /// The TipoConexion is followed by buscarCancelados and a consecutivo here, so it is not
        /// the last argument.
        /// </summary>
        IEnumerable<CatalogoEnvio> pedidosEnviados(long idSucursalOrigen, DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion, bool buscarCancelados, int consecutivo);
        IEnumerable<CatalogoEnvio> pedidosRecibidos(long idSucursalDestino, DateTime fechaInicio, DateTime fechaFin, TipoConexion tipoConexion, int consecutivo);
        /// <summary>
        /// Takes a FlujoPedido target state with the envio id and returns an int.
        /// </summary>
        int regresarFlujoRemisiones(long idEnvio, FlujoPedido estatus, TipoConexion tipoConexion);
        /// <summary>
        /// Takes the number of viajes and an esFaltante flag together with the envio and remision
        /// ids.
        /// </summary>
        int replicarEnvioViaje(long idEnvio, long idRemision, int numeroViajes, bool esFaltante, TipoConexion tipoConexion);
    }
}
