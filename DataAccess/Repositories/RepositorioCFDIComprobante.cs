/*
 * Persists electronic invoices and their companion records: headers with concept lines,
 * per-element documents, billing schedules, billing codes, and invoice sections with their
 * products. Writes rely on the reflective agregar and actualizar of RepositorioBase, passing an
 * explicit table name where the class name differs. Child rows need their parent written first,
 * because agregar writes the new parent id onto the object before the children copy it. Most
 * lookups key on an element kind plus idElemento through the two shared WHERE fragments.
 */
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

namespace DataAccess.Repositories
{
    /// <summary>
    /// Comprobantes CFDI 4.0 (tabla Comprobante y sus conceptos), documentos de Contpaqi (DocumentoContpaqi),
    /// programación, códigos y secciones de factura.
    /// </summary>
    public class RepositorioCFDIComprobante : RepositorioBase, IRepositorioCFDIComprobante
    {
        const string porElemento = " WHERE elemento = @elemento AND idElemento = @idElemento";
        /// <summary>
        /// Comprobante names its kind column tipoElemento, so it has its own fragment.
        /// </summary>
        const string porComprobanteElemento = " FROM Comprobante WHERE tipoElemento = @tipoElemento AND idElemento = @idElemento";
        /// <summary>
        /// The aliases shape DocumentoContpaqi rows like CatalogoComprobantes, so the list and the
        /// DataTable report share one query; DATE() on both sides includes the whole end day.
        /// </summary>
        const string documentosContpaq = "SELECT idDocumentoContpaqi AS idComprobante, serie, folio, fechaRegistro AS fecha, monto AS total, timbrado AS estatus"
            + " FROM DocumentoContpaqi WHERE DATE(fechaRegistro) BETWEEN DATE(@fechaInicio) AND DATE(@fechaFin) ORDER BY fechaRegistro";

        public long entityAdd(Comprobante40 comprobante, TipoConexion tipoConexion)
        {
            // agregar writes the new idComprobante onto the object first, and guardarConceptos
            // then copies it into each line.
            agregar(comprobante, tipoConexion, "Comprobante");
            guardarConceptos(comprobante, tipoConexion);
            return comprobante.idComprobante;
        }

        public long entityUpdate(Comprobante40 comprobante, TipoConexion tipoConexion)
        {
            long id = actualizar(comprobante, tipoConexion, "Comprobante");
            // Lines are rewritten only when the header row matched: all stored lines are deleted,
            // then the current ones inserted; on 0 they stay untouched.
            if (id > 0)
            {
                ejecutar("DELETE FROM ComprobanteConcepto WHERE idComprobante = @idComprobante", new { comprobante.idComprobante }, tipoConexion);
                guardarConceptos(comprobante, tipoConexion);
            }
            return id;
        }

        void guardarConceptos(Comprobante40 comprobante, TipoConexion tipoConexion)
        {
            // Lines are inserted one by one; an empty list leaves the header without lines.
            foreach (var concepto in comprobante.conceptos)
            {
                concepto.idComprobante = comprobante.idComprobante;
                // Resetting the id lets the database assign a fresh one, which is needed because
                // entityUpdate reinserts lines that still carry their old ids.
                concepto.idComprobanteConcepto = 0;
                agregar(concepto, tipoConexion, "ComprobanteConcepto");
            }
        }

        Comprobante40 conConceptos(Comprobante40 comprobante, TipoConexion tipoConexion)
        {
            // A null header passes through; otherwise its conceptos list is replaced by the stored
            // lines in id order.
            if (comprobante != null)
                comprobante.conceptos = leer<ComprobanteConcepto40>("SELECT * FROM ComprobanteConcepto WHERE idComprobante = @idComprobante ORDER BY idComprobanteConcepto",
                    new { comprobante.idComprobante }, tipoConexion);
            return comprobante;
        }

        public int obtenerFolioFiscal(string serie, long idEmisor, TipoConexion tipoConexion)
        {
            // The next folio within that serie and emisor is the highest plus one, or 1 when none
            // exists; e.g. a highest of 41 gives 42.
            return primero<int>("SELECT COALESCE(MAX(folio), 0) + 1 FROM Comprobante WHERE serie = @serie AND idEmisor = @idEmisor", new { serie, idEmisor }, tipoConexion);
        }

        public int actualizarUuidComprobante(long idComprobante, string uUID, TipoConexion tipoConexion)
        {
            return ejecutar("UPDATE Comprobante SET uuid = @uUID WHERE idComprobante = @idComprobante", new { idComprobante, uUID }, tipoConexion);
        }

        public List<string> comprobanteElemento(long idElemento, TipoElemento tipoElemento, TipoConexion tipoConexion)
        {
            // Only stamped comprobantes (uuid set) that aren't cancelled.
            return consultar<string>("SELECT uuid" + porComprobanteElemento + " AND uuid IS NOT NULL AND estatus <> @cancelado",
                new { idElemento, tipoElemento, cancelado = EstatusCfdi.Cancelado }, tipoConexion);
        }

        public List<string> comprobanteElementoReporte(long idElemento, TipoElemento tipoElemento, TipoConexion tipoConexion)
        {
            // Every comprobante of the element, cancelled ones included, as text like A-15, in
            // folio order.
            return consultar<string>("SELECT CONCAT(serie, '-', folio)" + porComprobanteElemento + " ORDER BY folio", new { idElemento, tipoElemento }, tipoConexion);
        }

        public Comprobante40 obtenerComprobante(long idRemision, EstatusCfdi estatus, TipoConexion tipoConexion)
        {
            // Only the remission kind is queried; with several matches, the first row read wins.
            return conConceptos(leerPrimero<Comprobante40>("SELECT *" + porComprobanteElemento + " AND estatus = @estatus",
                new { idElemento = idRemision, tipoElemento = TipoElemento.REMISION, estatus }, tipoConexion), tipoConexion);
        }

        public Comprobante40 obtenerComprobantePorId(long idComprobante, TipoConexion tipoConexion)
        {
            return conConceptos(leerPrimero<Comprobante40>("SELECT * FROM Comprobante WHERE idComprobante = @idComprobante", new { idComprobante }, tipoConexion), tipoConexion);
        }

        public IEnumerable<CatalogoComprobantes> obtenerComprobantes(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // DATE() on both sides makes the range include whole days.
            return leer<CatalogoComprobantes>("SELECT idComprobante, serie, folio, uuid, fecha, total, estatus FROM Comprobante WHERE DATE(fecha) BETWEEN DATE(@fechaInicio) AND DATE(@fechaFin) ORDER BY fecha",
                new { reporteDTO.fechaInicio, reporteDTO.fechaFin }, tipoConexion);
        }

        public int guardarMensaje(CfdiMensajes cfdiMensajes, TipoConexion tipoConexion)
        {
            // The long id from agregar is narrowed to int.
            return (int)agregar(cfdiMensajes, tipoConexion);
        }

        public int guardarCancelacion(CfdiComprobanteCancelacion cfdiComprobanteCancelacion, TipoConexion tipoConexion)
        {
            // ComprobanteCancelacion is named explicitly because the class name differs from the
            // table.
            return (int)agregar(cfdiComprobanteCancelacion, tipoConexion, "ComprobanteCancelacion");
        }

        public int cancelarComprobante(Comprobante40 comprobante, TipoConexion tipoConexion)
        {
            // The passed object gets Cancelado even when the update matches no row.
            comprobante.estatus = EstatusCfdi.Cancelado;
            return ejecutar("UPDATE Comprobante SET estatus = @estatus WHERE idComprobante = @idComprobante", new { comprobante.estatus, comprobante.idComprobante }, tipoConexion);
        }

        public CfdiComprobanteCancelacion obtenerComprobanteCancelacion(long idComprobante, TipoConexion tipoConexion)
        {
            // Newest cancellation first, by id.
            return leerPrimero<CfdiComprobanteCancelacion>("SELECT * FROM ComprobanteCancelacion WHERE idComprobante = @idComprobante ORDER BY idComprobanteCancelacion DESC",
                new { idComprobante }, tipoConexion);
        }

        public int guardarCfdiEmisor(CfdiEmisor cfdiEmisor, TipoConexion tipoConexion)
        {
            // agregar writes back only to a property named id plus the table name, so the id is
            // set on idEmisor here.
            cfdiEmisor.idEmisor = agregar(cfdiEmisor, tipoConexion);
            return (int)cfdiEmisor.idEmisor;
        }

        public int actualizarCfdiEmisor(CfdiEmisor cfdiEmisor, TipoConexion tipoConexion)
        {
            // The whole object is the parameter source; returns idEmisor when a row matched, else
            // 0.
            return ejecutar("UPDATE CfdiEmisor SET idSucursal = @idSucursal, rfc = @rfc, razonSocial = @razonSocial, regimenFiscal = @regimenFiscal, codigoPostal = @codigoPostal"
                + " WHERE idEmisor = @idEmisor", cfdiEmisor, tipoConexion) > 0 ? (int)cfdiEmisor.idEmisor : 0;
        }

        public ConfiguracionContpaqi obtenerConfiguracionContpaqi(string sistema, string maquina, long idSucursal, TipoConexion tipoConexion)
        {
            return leerPrimero<ConfiguracionContpaqi>("SELECT * FROM ConfiguracionContpaqi WHERE sistemaOrigen = @sistema AND maquina = @maquina AND idSucursal = @idSucursal",
                new { sistema, maquina, idSucursal }, tipoConexion);
        }

        public ConfiguracionContpaqi obtenerConfiguracionContpaqi(string tipo, long idSucursal)
        {
            // Unlike the overload above, this filters by tipo and runs on the LOCAL default
            // connection.
            return leerPrimero<ConfiguracionContpaqi>("SELECT * FROM ConfiguracionContpaqi WHERE tipo = @tipo AND idSucursal = @idSucursal", new { tipo, idSucursal });
        }

        public int guardarConfiguracionContpaq(ConfiguracionContpaqi configuracion, TipoConexion tipoConexion)
        {
            // An id of 0 inserts and returns the new id; otherwise it updates, returning 0 when no
            // row matched.
            return (int)(configuracion.idConfiguracionContpaqi == 0 ? agregar(configuracion, tipoConexion) : actualizar(configuracion, tipoConexion));
        }

        /// <summary>
        /// Registra el documento del elemento con el folio siguiente de su serie; si ya estaba registrado regresa su folio, id y timbrado.
        /// </summary>
        public Documento registrarDocumentoContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            // An element already registered keeps its folio, ids and flags, and nothing is
            // inserted.
            var registrado = obtenerDocumentoContpaqi(documento, tipoConexion);
            if (registrado != null)
            {
                documento.folio = registrado.folio;
                documento.idDocumento = registrado.idDocumento;
                documento.timbrado = registrado.timbrado;
                documento.documentosGenerados = registrado.documentosGenerados;
                return documento;
            }
            // CAST compares folios as numbers, so 10 beats 9; with folios 9 and 10 the new one is
            // 11, stored as text.
            documento.folio = primero<long>("SELECT COALESCE(MAX(CAST(folio AS UNSIGNED)), 0) + 1 FROM DocumentoContpaqi WHERE serie = @serie", new { documento.serie }, tipoConexion).ToString();
            agregar(documento, tipoConexion, "DocumentoContpaqi");
            return documento;
        }

        Documento actualizarDocumento(Documento documento, string asignaciones, TipoConexion tipoConexion)
        {
            // The documento itself binds @elemento and @idElemento plus the updated column; null
            // when no row matched.
            return ejecutar("UPDATE DocumentoContpaqi SET " + asignaciones + porElemento, documento, tipoConexion) > 0 ? documento : null;
        }

        public Documento actualizarDocumentoContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            // Each public update below writes a single column through actualizarDocumento.
            return actualizarDocumento(documento, "idDocumento = @idDocumento", tipoConexion);
        }

        public Documento actualizarTimbradoDocumentoContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            return actualizarDocumento(documento, "timbrado = @timbrado", tipoConexion);
        }

        public Documento actualizarGeneracionDocumentosContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            return actualizarDocumento(documento, "documentosGenerados = @documentosGenerados", tipoConexion);
        }

        public Documento actualizarDatosGenericosContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            return actualizarDocumento(documento, "razonSocialGenerica = @razonSocialGenerica", tipoConexion);
        }

        public void actualizarMensajeDocumentoContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            // The updated document, or null, is discarded.
            actualizarDocumento(documento, "mensaje = @mensaje", tipoConexion);
        }

        public Documento obtenerDocumentoContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            // The lookup ignores timbrado; registrarDocumentoContpaqi uses it to detect an
            // existing registration.
            return leerPrimero<Documento>("SELECT * FROM DocumentoContpaqi" + porElemento, new { documento.elemento, documento.idElemento }, tipoConexion);
        }

        public Documento validarDocumentoContpaqi(Documento documento, TipoConexion tipoConexion)
        {
            // The same lookup restricted to stamped documents.
            return leerPrimero<Documento>("SELECT * FROM DocumentoContpaqi" + porElemento + " AND timbrado = 1", new { documento.elemento, documento.idElemento }, tipoConexion);
        }

        public IEnumerable<CatalogoComprobantes> obtenerComprobantesContpaq(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return leer<CatalogoComprobantes>(documentosContpaq, new { reporteDTO.fechaInicio, reporteDTO.fechaFin }, tipoConexion);
        }

        public ReporteDTO obtenerComprobantesContpaqReporte(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            // The same query as the list above, loaded into a DataTable for the report.
            reporteDTO.datos = tabla(documentosContpaq, new { reporteDTO.fechaInicio, reporteDTO.fechaFin }, tipoConexion);
            return reporteDTO;
        }

        /// <summary>
        /// Regresa el mensaje guardado del documento; al cambiar, lo deja sin timbrar para volver a emitirlo.
        /// </summary>
        public string validacionErrorEstadoInvalido(bool cambiar, string serie, string folio)
        {
            var parametros = new { serie, folio };
            string mensaje = primero<string>("SELECT mensaje FROM DocumentoContpaqi WHERE serie = @serie AND folio = @folio", parametros);
            // The reset also clears documentosGenerados and applies to every row with that serie
            // and folio; the message is read before it.
            if (cambiar)
                ejecutar("UPDATE DocumentoContpaqi SET timbrado = 0, documentosGenerados = 0 WHERE serie = @serie AND folio = @folio", parametros);
            // A missing row or a null message gives an empty string.
            return mensaje ?? "";
        }

        public ElementoFacturaDTO validarElementoExistenteTimbrado(long idElemento, TipoElemento tipoElemento, TipoConexion tipoConexion)
        {
            // timbrado is the constant 1 because only stamped, non-cancelled comprobantes pass the
            // filter; tipoElemento is renamed to elemento for the DTO.
            return leerPrimero<ElementoFacturaDTO>("SELECT tipoElemento AS elemento, idElemento, serie, folio, 1 AS timbrado" + porComprobanteElemento
                + " AND uuid IS NOT NULL AND estatus <> @cancelado", new { idElemento, tipoElemento, cancelado = EstatusCfdi.Cancelado }, tipoConexion);
        }

        public ProgramacionFactura registrarProgramacionFactura(ProgramacionFactura programacionFactura, TipoConexion tipoConexion)
        {
            // agregar writes the generated id back onto the schedule when it has a property named
            // idProgramacionFactura.
            agregar(programacionFactura, tipoConexion);
            return programacionFactura;
        }

        public ProgramacionFactura validarElementoProgramacionFactura(TipoElemento tipoElemento, long idElemento, TipoConexion tipoConexion)
        {
            // The shared fragment names the parameter elemento, so tipoElemento is bound under
            // that name.
            return leerPrimero<ProgramacionFactura>("SELECT * FROM ProgramacionFactura" + porElemento, new { elemento = tipoElemento, idElemento }, tipoConexion);
        }

        public IEnumerable<ProgramacionFactura> listadoProgramacion(ReporteDTO reporteDTO, TipoConexion tipoConexion)
        {
            return leer<ProgramacionFactura>("SELECT * FROM ProgramacionFactura WHERE DATE(fechaProgramacion) BETWEEN DATE(@fechaInicio) AND DATE(@fechaFin) ORDER BY fechaProgramacion",
                new { reporteDTO.fechaInicio, reporteDTO.fechaFin }, tipoConexion);
        }

        public int actualizarProgramacionFactura(ProgramacionFactura programacionFactura, TipoConexion tipoConexion)
        {
            // The id comes back narrowed to int, or 0 when no row matched.
            return (int)actualizar(programacionFactura, tipoConexion);
        }

        public ProgramacionFactura buscarProgramacionCodigoFactura(string codigoFacturacion, TipoConexion tipoConexion)
        {
            return leerPrimero<ProgramacionFactura>("SELECT * FROM ProgramacionFactura WHERE codigoFacturacion = @codigoFacturacion", new { codigoFacturacion }, tipoConexion);
        }

        public int actualizarProgramacionFacturaIdElementoCliente(ProgramacionFactura programacionFactura, TipoConexion remota)
        {
            // Matched by codigoFacturacion rather than by id, on the connection passed as remota.
            return ejecutar("UPDATE ProgramacionFactura SET idElementoCliente = @idElementoCliente WHERE codigoFacturacion = @codigoFacturacion",
                new { programacionFactura.idElementoCliente, programacionFactura.codigoFacturacion }, remota);
        }

        public CodigoFactura guardarCodigoFactura(CodigoFactura codigoFactura, TipoConexion tipoConexion)
        {
            agregar(codigoFactura, tipoConexion);
            return codigoFactura;
        }

        public CodigoFactura buscarCodigoFactura(TipoElemento elemento, long idElemento, long idSucursal, TipoConexion tipoConexion)
        {
            // A missing code yields an empty CodigoFactura, never null.
            return leerPrimero<CodigoFactura>("SELECT * FROM CodigoFactura" + porElemento + " AND idSucursal = @idSucursal", new { elemento, idElemento, idSucursal }, tipoConexion)
                ?? new CodigoFactura();
        }

        public CodigoFactura buscarCodigoFactura(string codigoFacturacion, TipoConexion tipoConexion)
        {
            return leerPrimero<CodigoFactura>("SELECT * FROM CodigoFactura WHERE codigoFacturacion = @codigoFacturacion", new { codigoFacturacion }, tipoConexion);
        }

        public SeccionFactura guardarSeccionFactura(SeccionFactura seccionFactura, TipoConexion local)
        {
            // The section goes first so its generated id is on the object when each product copies
            // it.
            agregar(seccionFactura, local);
            foreach (var producto in seccionFactura.productos)
            {
                producto.idSeccionFactura = seccionFactura.idSeccionFactura;
                agregar(producto, local);
            }
            return seccionFactura;
        }

        public List<SeccionFactura> procesarSecciones(List<SeccionFactura> secciones, bool permiteModificar, TipoConexion local)
        {
            foreach (var seccion in secciones)
            {
                // New sections (id 0) are inserted with their products; existing ones are updated
                // only when permiteModificar, and then only their own fields, not their products.
                if (seccion.idSeccionFactura == 0)
                    guardarSeccionFactura(seccion, local);
                else if (permiteModificar)
                    actualizarDatosSeccionFactura(seccion, local);
            }
            // The same list comes back, with new sections now carrying their ids.
            return secciones;
        }

        public bool actualizarDatosSeccionFactura(SeccionFactura seccionFactura, TipoConexion local)
        {
            // True when the update matched a row by idSeccionFactura.
            return actualizar(seccionFactura, local) > 0;
        }

        public bool desligarFacturaElemento(long idElemento, TipoElemento tipoElemento, TipoConexion local)
        {
            // Products go first: their delete joins through the sections, which the second
            // statement then removes. Returns true when the command reports any affected rows.
            return ejecutar("DELETE p FROM ProductoSeccionFactura p JOIN SeccionFactura s ON s.idSeccionFactura = p.idSeccionFactura"
                + " WHERE s.elemento = @elemento AND s.idElemento = @idElemento; DELETE FROM SeccionFactura" + porElemento,
                new { elemento = tipoElemento, idElemento }, local) > 0;
        }

        public long obtenerIdFacturaLibre(bool esConsolidado, TipoConexion tipoConexion)
        {
            // Inserts a row only to obtain a new id.
            return insertar("INSERT INTO FacturaLibre (esConsolidado) VALUES (@esConsolidado)", new { esConsolidado }, tipoConexion);
        }

        public List<ProductoSeccionFactura> obtenerProductosOriginalesFacturaLibre(long idElemento, TipoConexion tipoConexion)
        {
            // Products from every section consolidated under idElemento, ordered by product id.
            return leer<ProductoSeccionFactura>("SELECT p.* FROM ProductoSeccionFactura p JOIN SeccionFactura s ON s.idSeccionFactura = p.idSeccionFactura"
                + " WHERE s.idElementoConsolidado = @idElemento ORDER BY p.idProductoSeccionFactura", new { idElemento }, tipoConexion);
        }

        public DataTable consultaElementosFactura(long idElementoConsolidado, TipoConexion tipoConexion)
        {
            // One row per section of the consolidated element.
            return tabla("SELECT elemento, idElemento, serie, folio, formaPago, monto FROM SeccionFactura WHERE idElementoConsolidado = @idElementoConsolidado ORDER BY idSeccionFactura",
                new { idElementoConsolidado }, tipoConexion);
        }

        public FacturaElementoDTO validarExistenciaFactura(FacturaElementoDTO facturaElementoDTO, TipoConexion tipoConexion)
        {
            // The DTO's own properties bind @elemento and @idElemento; serie and folio come back
            // null when no section exists.
            var seccion = leerPrimero<SeccionFactura>("SELECT * FROM SeccionFactura" + porElemento, facturaElementoDTO, tipoConexion);
            facturaElementoDTO.existe = seccion != null;
            facturaElementoDTO.serie = seccion?.serie;
            facturaElementoDTO.folio = seccion?.folio;
            return facturaElementoDTO;
        }

        public bool validarFormaPago(List<string> validacionElementos, string formaPago, TipoConexion tipoConexion)
        {
            // True only when formaPago exists in CfdiFormaPago and is also one of
            // validacionElementos; Dapper expands the list for IN.
            return primero<int>("SELECT COUNT(*) FROM CfdiFormaPago WHERE clave = @formaPago AND clave IN @validacionElementos", new { formaPago, validacionElementos }, tipoConexion) > 0;
        }
    }
}
