/*
 * Declares the contract for movements between sucursales: remisiones, traspasos, envios and
 * inventory kept per sucursal. A caller can read remisiones or traspasos for a date, filter them
 * with remisionesNoExistentes or insertarRemisionesValidar, and then pass them to
 * insertarRemisionesLectura, insertarTraspasoLectura or registrarRemisionSucursalFaltantes.
 * Several members take no TipoConexion, among them the insertar members, actualizarExistencia,
 * inventarioSucursal and preciosSucursal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioMovimientoSucursal
    {
        int actualizarExistencia(long idSucursal);
        long entityAdd(MovimientoSucursal movimientoSucursal, TipoConexion tipoConexion);
        long entityUpdate(MovimientoSucursal movimientoSucursal, TipoConexion tipoConexion);
        /// <summary>
        /// The connection parameter is named baseDatabase; it is an ordinary TipoConexion argument.
        /// </summary>
        IEnumerable<Envio> enviosSucursal(long idSucursal, TipoConexion baseDatabase);
        /// <summary>
        /// Returns void for the sequence of remisiones, while insertarRemisionesValidar takes the
        /// same arguments and returns a bool.
        /// </summary>
        void insertarRemisionesLectura(IEnumerable<RemisionSucursal> remisionesSucursal, long idSucursal);
        bool insertarRemisionesValidar(IEnumerable<RemisionSucursal> remisionesSucursal, long idSucursal);
        void insertarTraspasoLectura(IEnumerable<TraspasoSucursal> traspasosSucursal, long idSucursal);
        IEnumerable<CatalogoInventarioSucursales> inventarioSucursal(bool mostrarPrecioSucursal);
        /// <summary>
        /// Filtered by a ModoMovimiento and an int identificador.
        /// </summary>
        IEnumerable<MovimientoSucursal> listaMovimientos(ModoMovimiento modoMovimiento, int identificador, TipoConexion tipoConexion);
        DataTable preciosSucursal();
        /// <summary>
        /// Takes a List instead of an IEnumerable, unlike the other remision members, and returns
        /// void.
        /// </summary>
        void registrarRemisionSucursalFaltantes(List<RemisionSucursal> remisionesRegistrar, TipoConexion tipoConexion);
        /// <summary>
        /// Takes a sequence of remisiones and a sucursal id, and returns a sequence of the same
        /// type.
        /// </summary>
        IEnumerable<RemisionSucursal> remisionesNoExistentes(IEnumerable<RemisionSucursal> remisiones, long idSucursal, TipoConexion tipoConexion);
        IEnumerable<RemisionSucursal> remisionesSucursal(DateTime fecha, TipoConexion tipoConexion);
        /// <summary>
        /// The connection parameter is named baseDatosRemota.
        /// </summary>
        IEnumerable<RemisionSucursal> remisionesSucursalPorCliente(long idCliente, TipoConexion baseDatosRemota);
        IEnumerable<TraspasoSucursal> traspasosSucursal(DateTime fecha, int consecutivo, TipoConexion tipoConexion);
        bool validarEjecucionExistente(long idMovimientoSucursal, TipoConexion tipoConexion);
        /// <summary>
        /// Takes the envios returned by enviosSucursal together with a sucursal id, with no
        /// TipoConexion, and returns a List&lt;ValidarEnvioSucursal&gt;.
        /// </summary>
        List<ValidarEnvioSucursal> validarEnvios(IEnumerable<Envio> enviosSucursal, long idSucursal);
        /// <summary>
        /// Takes a sucursal id with no TipoConexion and returns a DataTable.
        /// </summary>
        DataTable validarOT(long idSucursal);
    }
}
