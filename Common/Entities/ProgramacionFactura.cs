/*
 * Scheduled invoicing entry for an element of a given TipoElemento at a branch, with billing code,
 * CFDI status and programmed date; idElementoCliente is kept as a separate id.
 */
using System;
using Common.ValueObjects;

namespace Common.Entities
{
    public class ProgramacionFactura
    {
        public long idProgramacionFactura { get; set; }
        public TipoElemento elemento { get; set; }
        public long idElemento { get; set; }
        public long idElementoCliente { get; set; }
        public long idSucursal { get; set; }
        public string codigoFacturacion { get; set; }
        public EstatusCfdi estatus { get; set; }
        public DateTime fechaProgramacion { get; set; }
    }
}
