using Common.Catalogs;
using Common.Contpaqi;
using Common.Entities;
using Common.Facturacion40;
using Common.FacturacionCommon;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;
using System.Data;
using System;

namespace DataAccess.Repositories
{
    public class RepositorioCFDIComprobante : IRepositorioCFDIComprobante
    {
        public int actualizarCfdiEmisor(CfdiEmisor cfdiEmisor, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Documento actualizarDatosGenericosContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool actualizarDatosSeccionFactura(SeccionFactura seccionFactura, TipoConexion local)
        {
            throw new System.NotImplementedException();
        }

        public Documento actualizarDocumentoContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Documento actualizarGeneracionDocumentosContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public void actualizarMensajeDocumentoContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int actualizarProgramacionFactura(ProgramacionFactura programacionFactura, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int actualizarProgramacionFacturaIdElementoCliente(ProgramacionFactura programacionFactura, TipoConexion remota)
        {
            throw new System.NotImplementedException();
        }

        public Documento actualizarTimbradoDocumentoContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int actualizarUuidComprobante(long idComprobante, string uUID, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public CodigoFactura buscarCodigoFactura(TipoElemento elemento, long idElemento, long idSucursal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public CodigoFactura buscarCodigoFactura(string codigoFacturacion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public ProgramacionFactura buscarProgramacionCodigoFactura(string codigoFacturacion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int cancelarComprobante(Comprobante40 comprobante, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<string> comprobanteElemento(long idElemento, TipoElemento tipoElemento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<string> comprobanteElementoReporte(long idElemento, TipoElemento tipoElemento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public DataTable consultaElementosFactura(long idElementoConsolidado, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool desligarFacturaElemento(long idElemento, TipoElemento tipoElemento, TipoConexion local)
        {
            throw new System.NotImplementedException();
        }

        public long entityAdd(Comprobante40 comprobante, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long entityUpdate(Comprobante40 comprobante, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarCancelacion(CfdiComprobanteCancelacion cfdiComprobanteCancelacion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarCfdiEmisor(CfdiEmisor cfdiEmisor, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public CodigoFactura guardarCodigoFactura(CodigoFactura codigoFactura, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarConfiguracionContpaq(ConfiguracionContpaqi configuracion, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int guardarMensaje(CfdiMensajes cfdiMensajes, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public SeccionFactura guardarSeccionFactura(SeccionFactura seccionFactura, TipoConexion local)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<ProgramacionFactura> listadoProgramacion(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Comprobante40 obtenerComprobante(long idRemision, EstatusCfdi estatus, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public CfdiComprobanteCancelacion obtenerComprobanteCancelacion(long idComprobante, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public Comprobante40 obtenerComprobantePorId(long idComprobante, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoComprobantes> obtenerComprobantes(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CatalogoComprobantes> obtenerComprobantesContpaq(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public ReporteDTO obtenerComprobantesContpaqReporte(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public ConfiguracionContpaqi obtenerConfiguracionContpaqi(string sistema, string maquina, long idSucursal, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public ConfiguracionContpaqi obtenerConfiguracionContpaqi(string tipo, long idSucursal)
        {
            throw new System.NotImplementedException();
        }

        public Documento obtenerDocumentoContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public int obtenerFolioFiscal(string serie, long idEmisor, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public long obtenerIdFacturaLibre(bool esConsolidado, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<ProductoSeccionFactura> obtenerProductosOriginalesFacturaLibre(long idElemento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public List<SeccionFactura> procesarSecciones(List<SeccionFactura> secciones, bool permiteModificar, TipoConexion local)
        {
            throw new System.NotImplementedException();
        }

        public Documento registrarDocumentoContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public ProgramacionFactura registrarProgramacionFactura(ProgramacionFactura programacionFactura, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public string validacionErrorEstadoInvalido(bool cambiar, string serie, string folio)
        {
            throw new System.NotImplementedException();
        }

        public Documento validarDocumentoContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public ElementoFacturaDTO validarElementoExistenteTimbrado(long idElemento, TipoElemento tipoElemento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public ProgramacionFactura validarElementoProgramacionFactura(TipoElemento tipoElemento, long idElemento, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public FacturaElementoDTO validarExistenciaFactura(FacturaElementoDTO facturaElementoDTO, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }

        public bool validarFormaPago(List<string> validacionElementos, string formaPago, TipoConexion tipoConexion)
        {
            throw new System.NotImplementedException();
        }
    }
}
