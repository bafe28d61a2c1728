/*
 * Issuer row tied to a branch id, with rfc, razonSocial, regimenFiscal and codigoPostal all stored
 * as strings.
 */
namespace Common.FacturacionCommon
{
    public class CfdiEmisor
    {
        public long idEmisor { get; set; }
        public long idSucursal { get; set; }
        public string rfc { get; set; }
        public string razonSocial { get; set; }
        public string regimenFiscal { get; set; }
        public string codigoPostal { get; set; }
    }
}
