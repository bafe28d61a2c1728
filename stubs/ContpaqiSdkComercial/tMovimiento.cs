/*
 * Plain struct, no logic.
 */
namespace ContpaqiSdkComercial
{
    public struct tMovimiento
    {
        public string aCodProdSer { get; set; }
        public string aCodAlmacen { get; set; }
        public double aUnidades { get; set; }
        public double aPrecio { get; set; }
    }
}
