/*
 * Declares the repository contract for CFDI comprobante records and for the Documento objects used
 * with the Contpaqi types, so callers depend on this interface instead of a concrete class. Nearly
 * every member takes a TipoConexion as its last argument, so the caller picks the connection on
 * each call. Only validacionErrorEstadoInvalido and the two-argument obtenerConfiguracionContpaqi
 * take no connection. The Documento members take a Documento and return one, so callers should use
 * the returned object. The interface itself fixes no order of calls.
 */
using System.Collections.Generic;
using System.Data;
using Common.Catalogs;
using Common.Contpaqi;
using Common.Entities;
using Common.Facturacion40;
using Common.FacturacionCommon;
using Common.Objetos;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioCFDIComprobante
    {
        int actualizarCfdiEmisor(CfdiEmisor cfdiEmisor, TipoConexion tipoConexion);
        /// <summary>
        /// actualizarDatosGenericosContpaqi, actualizarDocumentoContpaqi,
        /// actualizarGeneracionDocumentosContpaqi and actualizarTimbradoDocumentoContpaqi share one
        /// shape, Documento in and Documento out, so a caller can chain them by passing each
        /// returned Documento to the next call.
        /// </summary>
        Documento actualizarDatosGenericosContpaqi(Documento documento, TipoConexion tipoConexion);
        bool actualizarDatosSeccionFactura(SeccionFactura seccionFactura, TipoConexion local);
        Documento actualizarDocumentoContpaqi(Documento documento, TipoConexion tipoConexion);
        Documento actualizarGeneracionDocumentosContpaqi(Documento documento, TipoConexion tipoConexion);
        /// <summary>
        /// Returns void, unlike the other Contpaqi update members, so the caller gets back neither
        /// a Documento nor a count.
        /// </summary>
        void actualizarMensajeDocumentoContpaqi(Documento documento, TipoConexion tipoConexion);
        int actualizarProgramacionFactura(ProgramacionFactura programacionFactura, TipoConexion tipoConexion);
        /// <summary>
        /// The connection parameter here is named remota, while the matching
        /// actualizarProgramacionFactura names it tipoConexion; both have the same TipoConexion
        /// type.
        /// </summary>
        int actualizarProgramacionFacturaIdElementoCliente(ProgramacionFactura programacionFactura, TipoConexion remota);
        Documento actualizarTimbradoDocumentoContpaqi(Documento documento, TipoConexion tipoConexion);
        int actualizarUuidComprobante(long idComprobante, string uUID, TipoConexion tipoConexion);
        /// <summary>
        /// First of two overloads: this one looks a code up by element type, element id and
        /// sucursal id; the next takes the code string alone. The order here is TipoElemento first,
        /// then id, which is the reverse of comprobanteElemento.
        /// </summary>
        CodigoFactura buscarCodigoFactura(TipoElemento elemento, long idElemento, long idSucursal, TipoConexion tipoConexion);
        CodigoFactura buscarCodigoFactura(string codigoFacturacion, TipoConexion tipoConexion);
        ProgramacionFactura buscarProgramacionCodigoFactura(string codigoFacturacion, TipoConexion tipoConexion);
        /// <summary>
        /// Takes the whole Comprobante40 and returns an int. The cancellation record itself is a
        /// separate CfdiComprobanteCancelacion, passed to guardarCancelacion and read back by
        /// obtenerComprobanteCancelacion.
        /// </summary>
        int cancelarComprobante(Comprobante40 comprobante, TipoConexion tipoConexion);
        /// <summary>
        /// This member and comprobanteElementoReporte have identical parameters (id first, then
        /// TipoElemento) and both return List&lt;string&gt;, so they can be swapped at a call site
        /// without a compile error.
        /// </summary>
        List<string> comprobanteElemento(long idElemento, TipoElemento tipoElemento, TipoConexion tipoConexion);
        List<string> comprobanteElementoReporte(long idElemento, TipoElemento tipoElemento, TipoConexion tipoConexion);
        DataTable consultaElementosFactura(long idElementoConsolidado, TipoConexion tipoConexion);
        bool desligarFacturaElemento(long idElemento, TipoElemento tipoElemento, TipoConexion local);
        /// <summary>
        /// entityAdd and entityUpdate both take a Comprobante40 and return a long.
        /// </summary>
        long entityAdd(Comprobante40 comprobante, TipoConexion tipoConexion);
        long entityUpdate(Comprobante40 comprobante, TipoConexion tipoConexion);
        int guardarCancelacion(CfdiComprobanteCancelacion cfdiComprobanteCancelacion, TipoConexion tipoConexion);
        int guardarCfdiEmisor(CfdiEmisor cfdiEmisor, TipoConexion tipoConexion);
        CodigoFactura guardarCodigoFactura(CodigoFactura codigoFactura, TipoConexion tipoConexion);
        int guardarConfiguracionContpaq(ConfiguracionContpaqi configuracion, TipoConexion tipoConexion);
        int guardarMensaje(CfdiMensajes cfdiMensajes, TipoConexion tipoConexion);
        SeccionFactura guardarSeccionFactura(SeccionFactura seccionFactura, TipoConexion local);
        IEnumerable<ProgramacionFactura> listadoProgramacion(ReporteDTO reporteDTO, TipoConexion tipoConexion);
        /// <summary>
        /// Looked up by a remision id together with an EstatusCfdi, unlike obtenerComprobantePorId,
        /// which needs only the comprobante id.
        /// </summary>
        Comprobante40 obtenerComprobante(long idRemision, EstatusCfdi estatus, TipoConexion tipoConexion);
        CfdiComprobanteCancelacion obtenerComprobanteCancelacion(long idComprobante, TipoConexion tipoConexion);
        Comprobante40 obtenerComprobantePorId(long idComprobante, TipoConexion tipoConexion);
        IEnumerable<CatalogoComprobantes> obtenerComprobantes(ReporteDTO reporteDTO, TipoConexion tipoConexion);
        IEnumerable<CatalogoComprobantes> obtenerComprobantesContpaq(ReporteDTO reporteDTO, TipoConexion tipoConexion);
        /// <summary>
        /// Takes a ReporteDTO and returns a ReporteDTO, while the sibling
        /// obtenerComprobantesContpaq returns a sequence of CatalogoComprobantes for the same
        /// input.
        /// </summary>
        ReporteDTO obtenerComprobantesContpaqReporte(ReporteDTO reporteDTO, TipoConexion tipoConexion);
        ConfiguracionContpaqi obtenerConfiguracionContpaqi(string sistema, string maquina, long idSucursal, TipoConexion tipoConexion);
        /// <summary>
        /// Overload with a tipo string and a sucursal id but no TipoConexion, so the caller cannot
        /// choose the connection for this lookup.
        /// </summary>
        ConfiguracionContpaqi obtenerConfiguracionContpaqi(string tipo, long idSucursal);
        Documento obtenerDocumentoContpaqi(Documento documento, TipoConexion tipoConexion);
        int obtenerFolioFiscal(string serie, long idEmisor, TipoConexion tipoConexion);
        /// <summary>
        /// The single bool esConsolidado is the only input besides the connection, and it selects
        /// which kind of id is returned.
        /// </summary>
        long obtenerIdFacturaLibre(bool esConsolidado, TipoConexion tipoConexion);
        List<ProductoSeccionFactura> obtenerProductosOriginalesFacturaLibre(long idElemento, TipoConexion tipoConexion);
        /// <summary>
        /// Takes the list of sections plus a permiteModificar flag and returns a
        /// List&lt;SeccionFactura&gt; to the caller.
        /// </summary>
        List<SeccionFactura> procesarSecciones(List<SeccionFactura> secciones, bool permiteModificar, TipoConexion local);
        Documento registrarDocumentoContpaqi(Documento documento, TipoConexion tipoConexion);
        ProgramacionFactura registrarProgramacionFactura(ProgramacionFactura programacionFactura, TipoConexion tipoConexion);
        /// <summary>
        /// No TipoConexion parameter; it takes a bool and the serie and folio strings and returns a
        /// string.
        /// </summary>
        string validacionErrorEstadoInvalido(bool cambiar, string serie, string folio);
        Documento validarDocumentoContpaqi(Documento documento, TipoConexion tipoConexion);
        ElementoFacturaDTO validarElementoExistenteTimbrado(long idElemento, TipoElemento tipoElemento, TipoConexion tipoConexion);
        ProgramacionFactura validarElementoProgramacionFactura(TipoElemento tipoElemento, long idElemento, TipoConexion tipoConexion);
        /// <summary>
        /// Takes a FacturaElementoDTO and returns one, following the same in-and-out pattern as the
        /// Documento members.
        /// </summary>
        FacturaElementoDTO validarExistenciaFactura(FacturaElementoDTO facturaElementoDTO, TipoConexion tipoConexion);
        /// <summary>
        /// Takes a list of strings and a forma de pago string, and answers with a bool.
        /// </summary>
        bool validarFormaPago(List<string> validacionElementos, string formaPago, TipoConexion tipoConexion);
    }
}
