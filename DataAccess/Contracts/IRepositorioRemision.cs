/*
 * Defines access to Remision records, their comments, their payment and the per-viaje delivery
 * flow held in FlujoRemision. Many members address a delivery by idRemision plus numeroViaje. Some
 * also take a TipoElemento, and two of those name the id idRemisionTraspaso.
 * actualizarNumeroImpresion, asignacionesUsuario, cancelar, generarRemision, rehabilitar and the
 * three-argument guardarProductosEnvioRemision take no TipoConexion.
 */
using Common.Controles;
using Common.Entities;
using Common.Facturacion40;
using Common.Listados;
using Common.Objetos;
using Common.ValueObjects;
using System.Collections.Generic;

namespace DataAccess.Contracts
{
    public interface IRepositorioRemision
    {
        /// <summary>
        /// Takes an EstatusVentas and an idTipoRemision along with the printer name, and takes no
        /// connection argument.
        /// </summary>
        void actualizarNumeroImpresion(long idRemision, string impresora, EstatusVentas estatusRemision, long idTipoRemision);
        List<CardControlSimple> asignacionesUsuario(string usuario);
        /// <summary>
        /// Returns an int. validarAsignacion takes the same tipoElemento, idElemento and
        /// numeroViaje and returns a string.
        /// </summary>
        int asignarElemento(TipoElemento tipoElemento, long idElemento, int numeroViaje, string usuario, TipoConexion tipoConexion);
        Remision buscar(RemisionDTO remisionDTO, TipoConexion tipoConexion);
        List<CotizacionesVigentesDTO> buscarCotizacionesVigentes(long idCliente, TipoConexion tipoConexion);
        /// <summary>
        /// Takes two flags, cambiarEnvioExpress and envioDomingo, besides the Remision.
        /// </summary>
        int cambiarDatos(Remision remision, bool cambiarEnvioExpress, bool envioDomingo, TipoConexion tipoConexion);
        long cancelar(Remision remision);
        IEnumerable<ComprobanteConcepto40> conceptosFacturarRemision(long idRemision, TipoConexion tipoConexion);
        int eliminarComentarios(long idComentarioRemision, TipoConexion tipoConexion);
        int eliminarFlujoEnvio(long idRemision, int numeroViaje, TipoElemento tipoElemento, TipoConexion tipoConexion);
        int eliminarTodoFlujoEnvio(long idRemisionTraspaso, TipoElemento tipoElemento, TipoConexion tipoConexion);
        int generarRemision(Remision remision, string comentarios);
        RemisionDTO guardar(Remision remision, TipoConexion tipoConexion);
        int guardarComentarios(ComentarioRemision comentario, TipoConexion tipoConexion);
        /// <summary>
        /// The longer overload adds a TipoElemento, montoDivision, abono, restante and a
        /// TipoConexion. The overload below takes only idRemision, numeroViaje and the product
        /// list.
        /// </summary>
        int guardarProductosEnvioRemision(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje, TipoElemento tipoElemento, double montoDivision, double abono, double restante, TipoConexion tipoConexion);
        int guardarProductosEnvioRemision(long idRemision, int numeroViaje, List<ProductoEnvio> productosViaje);
        IEnumerable<ComentarioRemision> listaComentarios(long idRemision, Elemento elemento, TipoConexion tipoConexion);
        IEnumerable<ListadoPresupuestoRemision> listaPresupuestosRemisiones(RemisionDTO remisionDTO, TipoConexion tipoConexion);
        int marcarIncompletoFlujoEnvio(long idRemision, int numeroViaje, TipoElemento tipoElemento, TipoConexion tipoConexion);
        int numeroViajesActual(long idRemision, TipoConexion tipoConexion);
        EstatusVentas obtenerEstatusRemision(long idRemision, long idSucursal, TipoConexion tipoConexion);
        /// <summary>
        /// With numeroViaje this overload returns a FlujoRemision, and soloLectura comes after
        /// TipoConexion. The overload below takes only idRemision and returns a FlujoPedido value.
        /// </summary>
        FlujoRemision obtenerFlujoRemision(long idRemision, int numeroViaje, TipoConexion tipoConexion, bool soloLectura);
        FlujoPedido obtenerFlujoRemision(long idRemision, TipoConexion tipoConexion);
        /// <summary>
        /// Returns every FlujoRemision for a remision as a list, keyed by idRemision and idSucursal
        /// rather than by numeroViaje.
        /// </summary>
        List<FlujoRemision> obtenerFlujosRemision(long idRemision, long idSucursal, TipoConexion tipoConexion);
        InformacionPagoDTO obtenerInformacionPago(long idRemision, long idSucursal, TipoConexion tipoConexion);
        /// <summary>
        /// Takes the paying user, the paying sucursal and an EstatusVentas, and returns a bool.
        /// </summary>
        bool pagar(long idRemision, string usuarioPago, long sucursalPago, EstatusVentas estatus, TipoConexion tipoConexion);
        int pagarNoPagarViaje(long idRemisionTraspaso, int numeroViaje, TipoElemento tipoElemento, bool pagado, TipoConexion tipoConexion);
        List<ProductoEnvio> productosEnvioTotales(long idRemision, int numeroViaje, TipoConexion tipoConexion);
        /// <summary>
        /// Returns a FlujoRemision. replicarFlujo and updateFlujoPedido both take and return that
        /// type, so one call's result can be passed to the next.
        /// </summary>
        FlujoRemision registrarFlujo(Remision remision, bool esEnvio, TipoConexion tipoConexion);
        /// <summary>
        /// Takes a FlujoPedido value together with idRemision and numeroViaje.
        /// </summary>
        int regresarFlujoRemisiones(long idRemision, FlujoPedido estatus, int numeroViaje, TipoConexion tipoConexion);
        long rehabilitar(Remision remision);
        bool remisionImpresa(long idRemision, TipoConexion tipoConexion);
        FlujoRemision replicarFlujo(FlujoRemision flujoRemision, TipoConexion tipoConexion);
        FlujoRemision updateFlujoPedido(FlujoRemision flujoRemision, TipoConexion tipoConexion);
        string validarAsignacion(TipoElemento tipoElemento, long idElemento, int numeroViaje, TipoConexion tipoConexion);
    }
}
