/*
 * Plain struct of settable properties; no validation, no marshaling.
 */
namespace ContpaqiSdkComercial
{
    public struct tDocumento
    {
        public string aCodConcepto { get; set; }
        public string aSerie { get; set; }
        public double aFolio { get; set; }
        public string aFecha { get; set; }
        public string aCodigoCteProv { get; set; }
        public string aSistemaOrigen { get; set; }
        public int aNumMoneda { get; set; }
        public double aTipoCambio { get; set; }
    }
}
