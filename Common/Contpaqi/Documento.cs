/*
 * Data carrier that gathers fiscal data, payment and CFDI codes, status flags and product lines
 * for one document. Only productos has an initializer; productosValidar and datosFiscales start
 * null, and each bool starts false.
 */
using Common.Entities;
using Common.ValueObjects;
using System.Collections.Generic;

namespace Common.Contpaqi
{
    public class Documento
    {
        public string serie { get; set; }
        public string codigoConcepto { get; set; }
        public long idEmpresaContpaq { get; set; }
        public string rutaDocumentos { get; set; }
        public DatosFiscales datosFiscales { get; set; }
        public string razonSocialGenerica { get; set; }
        public bool elementoCancelado { get; set; }
        public bool elementoPagado { get; set; }
        public TipoElemento elemento { get; set; }
        public long idElemento { get; set; }
        public string folio { get; set; }
        public string formaPago { get; set; }
        public string metodoPago { get; set; }
        public string regimenFiscal { get; set; }
        public string usoCfdi { get; set; }
        public bool timbrado { get; set; }
        public List<string> productosValidar { get; set; }
        public bool soloGuardar { get; set; }
        public long idDocumento { get; set; }
        public string observaciones { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null, so callers can add lines without creating the
        /// list first.
        /// </summary>
        public List<Producto> productos { get; set; } = new List<Producto>();
        public double monto { get; set; }
        public bool documentosGenerados { get; set; }
        public string mensaje { get; set; }
    }
}
