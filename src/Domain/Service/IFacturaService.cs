/*
 * Contract for an invoicing service that holds a system name and branch id as settable state. It
 * returns Respuesta from its operations to save products and clients and to generate, format and
 * cancel documents. It also exposes members that open and close an SDK and a company. Nothing in
 * the interface fixes a call order; implementations decide it.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Contracts;
using Common.Contpaqi;
using Common.Entities;
using Common.Response;

namespace Domain.Service
{
    public interface IFacturaService
    {
        string sistema { get; set; }
        long idSucursal { get; set; }
        Respuesta ValidarConexion();

        Respuesta GuardarProducto(Producto producto);

        Respuesta GuardarCliente(Cliente cliente);

        Respuesta GenerarDocumento(Documento documento);
        Respuesta GenerarFormatos(Documento documento, bool esRegenerar);

        /// <summary>
        /// The strings returned by the open, close and lookup members carry no meaning defined
        /// here; each implementation sets it.
        /// </summary>
        string abrirSDK(ConfiguracionContpaqi configuracion);
        string cerrarSDK();
        string abrirEmpresa(ConfiguracionContpaqi configuracion);
        string cerrarEmpresa();
        string desbloqueaDocumento();
        string buscarProducto(string codigo);

        List<CatalogoEmpresasContpaq> listarEmpresas();
        List<CatalogoConceptosContpaq> listaConceptos();

        /// <summary>
        /// This overload of abrirEmpresa takes a path string instead of a configuration object.
        /// </summary>
        string abrirEmpresa(string rutaEmpresa);
        bool abrirSdkEmpresa(ConfiguracionContpaqi configuracion);
        bool cerrarSdkEmpresa();
        void actualizarMensajeDocumentoContpaqi(Documento documento);
        SeccionFactura guardarSeccionFactura(SeccionFactura seccionFactura);
        Respuesta CancelarDocumento(Documento documento);
        IOpenerFacturas opener { get; set; }
        void validacionErrorEstadoInvalido(bool cambiar);
    }
}
