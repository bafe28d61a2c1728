/*
 * Plain struct of settable properties, no logic.
 */
namespace ContpaqiSdkComercial
{
    public struct tCteProv
    {
        public string cCodigoCliente { get; set; }
        public string cRazonSocial { get; set; }
        public string cRFC { get; set; }
        public string cNombreMoneda { get; set; }
        public int cTipoCliente { get; set; }
    }
}
