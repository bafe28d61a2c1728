/*
 * Forwards CFDI-related operations to IRepositorioCFDIComprobante: comprobantes and their UUIDs,
 * cancellations, emitter data, Contpaqi documents and configuration, billing schedules, billing
 * codes and invoice sections. The inherited tipoConexion is the only state, and most methods pass
 * it through, so callers must set it before calling. A few methods ignore it and pin a connection
 * instead: remota for the schedule client update, local for the section methods and unlinking.
 * validacionErrorEstadoInvalido and the two-argument obtenerConfiguracionContpaqi pass no
 * connection at all. guardarCfdiEmisor is the only method that chooses between insert and update
 * itself.
 */
namespace Domain.Models
{
    using Common.Catalogs;
    using Common.Contpaqi;
    using Common.Objetos;
    using Common.ValueObjects;
    using Common.Facturacion40;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using DataAccess.Contracts;
    using DataAccess.Repositories;
    using Common.FacturacionCommon;
    using Common.Entities;

    public class CFDIComprobanteModelo : ModoConexion
    {
        /// <summary>
        /// Created once per instance in the constructor; every method delegates to it.
        /// </summary>
        private IRepositorioCFDIComprobante repositorioComprobante;

        public CFDIComprobanteModelo()
        {
            repositorioComprobante = new RepositorioCFDIComprobante();
        }
        /// <summary>
        /// Always inserts; unlike guardarCfdiEmisor, this method does not check an id to choose
        /// update.
        /// </summary>
        public long guardar(Comprobante40 comprobante)
        {
            return repositorioComprobante.entityAdd(comprobante, this.tipoConexion);
        }
        public long actualizar(Comprobante40 comprobante)
        {
            return repositorioComprobante.entityUpdate(comprobante, this.tipoConexion);
        }
        /// <summary>
        /// The folio is looked up per series and emitter; this layer adds no validation to the
        /// repository's int result.
        /// </summary>
        public int obtenerFolioFiscal(string serie, int idEmisor)
        {
            return repositorioComprobante.obtenerFolioFiscal(serie, idEmisor, this.tipoConexion);
        }
        /// <summary>
        /// Writes the UUID onto an already stored comprobante identified by idComprobante.
        /// </summary>
        public int actualizarUuidComprobante(long idComprobante, String UUID)
        {
            return repositorioComprobante.actualizarUuidComprobante(idComprobante, UUID, this.tipoConexion);
        }
        /// <summary>
        /// Returns the repository's strings for one element, keyed by both its id and its
        /// TipoElemento.
        /// </summary>
        public List<string> comprobanteElemento(long idElemento, TipoElemento tipoElemento)
        {
            return repositorioComprobante.comprobanteElemento(idElemento, tipoElemento, this.tipoConexion);
        }
        /// <summary>
        /// Looks up a comprobante by remisión id filtered by the given CFDI status.
        /// </summary>
        public Comprobante40 obtenerComprobante(long idRemision, EstatusCfdi estatus)
        {
            return repositorioComprobante.obtenerComprobante(idRemision, estatus, this.tipoConexion);
        }
        public int guardarMensaje(CfdiMensajes cfdiMensajes)
        {
            return repositorioComprobante.guardarMensaje(cfdiMensajes, this.tipoConexion);
        }

        public IEnumerable<CatalogoComprobantes> obtenerComprobantes(ReporteDTO reporteDTO)
        {
            return repositorioComprobante.obtenerComprobantes(reporteDTO, this.tipoConexion);
        }
        public Comprobante40 obtenerComprobantePorId(long idComprobante)
        {
            return repositorioComprobante.obtenerComprobantePorId(idComprobante, this.tipoConexion);
        }
        /// <summary>
        /// Stores the cancellation record; marking the comprobante itself as cancelled is a
        /// separate call, cancelarComprobante.
        /// </summary>
        public int guardarCancelacion(CfdiComprobanteCancelacion cfdiComprobanteCancelacion)
        {
            return repositorioComprobante.guardarCancelacion(cfdiComprobanteCancelacion, this.tipoConexion);
        }
        public int cancelarComprobante(Comprobante40 comprobante)
        {
            return repositorioComprobante.cancelarComprobante(comprobante, this.tipoConexion);
        }
        public CfdiComprobanteCancelacion obtenerComprobanteCancelacion(long idComprobante)
        {
            return repositorioComprobante.obtenerComprobanteCancelacion(idComprobante, this.tipoConexion);
        }
        /// <summary>
        /// Chooses insert or update by idEmisor. For example, idEmisor 0 calls guardarCfdiEmisor
        /// and idEmisor 5 calls actualizarCfdiEmisor; either way the repository's int is returned.
        /// </summary>
        public int guardarCfdiEmisor(CfdiEmisor cfdiEmisor)
        {
            if (cfdiEmisor.idEmisor == 0)
            {
                return repositorioComprobante.guardarCfdiEmisor(cfdiEmisor, this.tipoConexion);
            }
            else
            {
                return repositorioComprobante.actualizarCfdiEmisor(cfdiEmisor, this.tipoConexion);
            }
        }
        /// <summary>
        /// This overload looks up the configuration by system, machine and branch over
        /// tipoConexion. The overload taking a type and a branch is separate.
        /// </summary>
        public ConfiguracionContpaqi obtenerConfiguracionContpaqi(String sistema, String maquina, long idSucursal)
        {
            return repositorioComprobante.obtenerConfiguracionContpaqi(sistema, maquina, idSucursal, this.tipoConexion);
        }
        /// <summary>
        /// The Contpaqi document methods return the repository's Documento, which may differ from
        /// the instance passed in.
        /// </summary>
        public Documento registrarDocumentoContpaqi(Documento documento)
        {
            return repositorioComprobante.registrarDocumentoContpaqi(documento, this.tipoConexion);
        }
        public Documento actualizarDocumentoContpaqi(Documento documento)
        {
            return repositorioComprobante.actualizarDocumentoContpaqi(documento, this.tipoConexion);
        }
        public Documento actualizarTimbradoDocumentoContpaqi(Documento documento)
        {
            return repositorioComprobante.actualizarTimbradoDocumentoContpaqi(documento, this.tipoConexion);
        }
        public Documento obtenerDocumentoContpaqi(Documento documento)
        {
            return repositorioComprobante.obtenerDocumentoContpaqi(documento, this.tipoConexion);
        }
        public int guardarConfiguracionContpaq(ConfiguracionContpaqi configuracion)
        {
            return repositorioComprobante.guardarConfiguracionContpaq(configuracion, this.tipoConexion);
        }
        public Documento actualizarGeneracionDocumentosContpaqi(Documento documento)
        {
            return repositorioComprobante.actualizarGeneracionDocumentosContpaqi(documento, this.tipoConexion);
        }
        public IEnumerable<CatalogoComprobantes> obtenerComprobantesContpaq(ReporteDTO reporteDTO)
        {
            return repositorioComprobante.obtenerComprobantesContpaq(reporteDTO, this.tipoConexion);
        }
        /// <summary>
        /// Returns the schedule as the repository gives it back after registering.
        /// </summary>
        public ProgramacionFactura registrarProgramacionFactura(ProgramacionFactura programacionFactura)
        {
            return repositorioComprobante.registrarProgramacionFactura(programacionFactura, this.tipoConexion);
        }
        /// <summary>
        /// Looks up a schedule by element type and id, in that argument order; most other element
        /// lookups here take the id first.
        /// </summary>
        public ProgramacionFactura validarElementoProgramacionFactura(TipoElemento tipoElemento, long idElemento)
        {
            return repositorioComprobante.validarElementoProgramacionFactura(tipoElemento, idElemento, this.tipoConexion);
        }
        public Documento validarDocumentoContpaqi(Documento documento)
        {
            return repositorioComprobante.validarDocumentoContpaqi(documento, this.tipoConexion);
        }
        public IEnumerable<ProgramacionFactura> listadoProgramacion(ReporteDTO reporteDTO)
        {
            return repositorioComprobante.listadoProgramacion(reporteDTO, this.tipoConexion);
        }
        public CodigoFactura guardarCodigoFactura(CodigoFactura codigoFactura)
        {
            return repositorioComprobante.guardarCodigoFactura(codigoFactura, this.tipoConexion);
        }
        /// <summary>
        /// This overload searches by element type, element id and branch. The string overload
        /// searches by the billing code alone.
        /// </summary>
        public CodigoFactura buscarCodigoFactura(TipoElemento elemento, long idElemento, long idSucursal)
        {
            return repositorioComprobante.buscarCodigoFactura(elemento, idElemento, idSucursal, this.tipoConexion);
        }
        public int actualizarProgramacionFactura(ProgramacionFactura programacionFactura)
        {
            return repositorioComprobante.actualizarProgramacionFactura(programacionFactura, this.tipoConexion);
        }
        public CodigoFactura buscarCodigoFactura(string codigoFacturacion)
        {
            return repositorioComprobante.buscarCodigoFactura(codigoFacturacion, this.tipoConexion);
        }
        public Documento actualizarDatosGenericosContpaqi(Documento documento)
        {
            return repositorioComprobante.actualizarDatosGenericosContpaqi(documento, this.tipoConexion);
        }
        /// <summary>
        /// Returns nothing, so the caller cannot tell from this method whether the update happened.
        /// </summary>
        public void actualizarMensajeDocumentoContpaqi(Documento documento)
        {
            repositorioComprobante.actualizarMensajeDocumentoContpaqi(documento, this.tipoConexion);
        }
        public ElementoFacturaDTO validarElementoExistenteTimbrado(long idElemento, TipoElemento tipoElemento)
        {
            return repositorioComprobante.validarElementoExistenteTimbrado(idElemento, tipoElemento, this.tipoConexion);
        }
        public ProgramacionFactura buscarProgramacionCodigoFactura(string codigoFacturacion)
        {
            return repositorioComprobante.buscarProgramacionCodigoFactura(codigoFacturacion, this.tipoConexion);
        }
        /// <summary>
        /// Always writes to the remote connection; setting tipoConexion on this instance has no
        /// effect here.
        /// </summary>
        public int actualizarProgramacionFacturaIdElementoCliente(ProgramacionFactura programacionFactura)
        {
            return repositorioComprobante.actualizarProgramacionFacturaIdElementoCliente(programacionFactura, TipoConexion.remota);
        }
        /// <summary>
        /// This method and the other section methods, plus desligarFacturaElemento, always use the
        /// local connection whatever tipoConexion holds.
        /// </summary>
        public SeccionFactura guardarSeccionFactura(SeccionFactura seccionFactura)
        {
            return repositorioComprobante.guardarSeccionFactura(seccionFactura, TipoConexion.local);
        }
        /// <summary>
        /// permiteModificar is forwarded unchanged; the repository returns the processed list.
        /// </summary>
        public List<SeccionFactura> procesarSecciones(List<SeccionFactura> secciones, Boolean permiteModificar)
        {
            return repositorioComprobante.procesarSecciones(secciones, permiteModificar, TipoConexion.local);
        }
        public Boolean actualizarDatosSeccionFactura(SeccionFactura seccionFactura)
        {
            return repositorioComprobante.actualizarDatosSeccionFactura(seccionFactura, TipoConexion.local);
        }
        public Boolean desligarFacturaElemento(long idElemento, TipoElemento tipoElemento)
        {
            return repositorioComprobante.desligarFacturaElemento(idElemento, tipoElemento, TipoConexion.local);
        }

        public ReporteDTO obtenerComprobantesContpaqReporte(ReporteDTO reporteDTO)
        {
            return repositorioComprobante.obtenerComprobantesContpaqReporte(reporteDTO, this.tipoConexion);
        }
        /// <summary>
        /// esConsolidado is forwarded to choose which kind of free-invoice id is returned.
        /// </summary>
        public long obtenerIdFacturaLibre(Boolean esConsolidado)
        {
            return repositorioComprobante.obtenerIdFacturaLibre(esConsolidado, this.tipoConexion);
        }
        public List<ProductoSeccionFactura> obtenerProductosOriginalesFacturaLibre(long idElemento)
        {
            return repositorioComprobante.obtenerProductosOriginalesFacturaLibre(idElemento, this.tipoConexion);
        }
        public List<string> comprobanteElementoReporte(long idElemento, TipoElemento tipoElemento)
        {
            return repositorioComprobante.comprobanteElementoReporte(idElemento, tipoElemento, this.tipoConexion);
        }
        public FacturaElementoDTO validarExistenciaFactura(FacturaElementoDTO facturaElementoDTO)
        {
            return repositorioComprobante.validarExistenciaFactura(facturaElementoDTO, this.tipoConexion);
        }
        public DataTable consultaElementosFactura(long idElementoConsolidado)
        {
            return repositorioComprobante.consultaElementosFactura(idElementoConsolidado, this.tipoConexion);
        }
        /// <summary>
        /// No connection type is passed, so tipoConexion has no effect on this call.
        /// </summary>
        public string validacionErrorEstadoInvalido(bool cambiar, string serie, string folio)
        {
            return repositorioComprobante.validacionErrorEstadoInvalido(cambiar, serie, folio);
        }
        /// <summary>
        /// Unlike the three-argument overload, this one passes no connection type.
        /// </summary>
        public ConfiguracionContpaqi obtenerConfiguracionContpaqi(string tipo, long idSucursal)
        {
            return repositorioComprobante.obtenerConfiguracionContpaqi(tipo, idSucursal);
        }
        /// <summary>
        /// Passes the element validation strings and the payment form to the repository and returns
        /// its boolean verdict.
        /// </summary>
        public bool validarFormaPago(List<string> validacionElementos, string formaPago)
        {
            return repositorioComprobante.validarFormaPago(validacionElementos, formaPago, this.tipoConexion);
        }
    }
}
