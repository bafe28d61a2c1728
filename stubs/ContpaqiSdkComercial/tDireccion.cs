/*
 * Plain struct of address properties, no logic or checks.
 */
namespace ContpaqiSdkComercial
{
    public struct tDireccion
    {
        public string cCodCteProv { get; set; }
        public int cTipoCatalogo { get; set; }
        public int cTipoDireccion { get; set; }
        public string cPais { get; set; }
        public string cCodigoPostal { get; set; }
        public string cEstado { get; set; }
        public string cCiudad { get; set; }
        public string cColonia { get; set; }
        public string cNombreCalle { get; set; }
        public string cNumeroExterior { get; set; }
        public string cNumeroInterior { get; set; }
        public string cEmail { get; set; }
    }
}
