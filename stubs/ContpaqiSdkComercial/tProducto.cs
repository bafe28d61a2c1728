/*
 * Plain struct of settable properties, no logic.
 */
namespace ContpaqiSdkComercial
{
    public struct tProducto
    {
        public string cCodigoProducto { get; set; }
        public string cNombreProducto { get; set; }
        public string cCodigoUnidadBase { get; set; }
        public int cControlExistencia { get; set; }
        public int cTipoProducto { get; set; }
        public string cFechaAltaProducto { get; set; }
    }
}
