/*
 * Settings bag of strings and numeric ids with no initializers, so each string starts null and
 * each long starts at 0 until assigned. It groups the executable, company, voucher and report
 * paths with user, system, serie and concept code, plus ids for the company, the configuration row
 * and the branch.
 */
namespace Common.Contpaqi
{
    public class ConfiguracionContpaqi
    {
        public string SdkRutaEjecutables { get; set; }
        public string SdkUsuario { get; set; }
        public string SdkClave { get; set; }
        public string SdkSistema { get; set; }
        public string SdkRutaEmpresa { get; set; }
        public string serie { get; set; }
        public string codigoConcepto { get; set; }
        public long idEmpresaContpaq { get; set; }
        public string SdkRutaComprobantes { get; set; }
        public string sistemaOrigen { get; set; }
        public string passwordEmisor { get; set; }
        public string SdkRutaReporte { get; set; }
        public long idConfiguracionContpaqi { get; set; }
        public string maquina { get; set; }
        public long idSucursal { get; set; }
        public string tipo { get; set; }
    }
}
