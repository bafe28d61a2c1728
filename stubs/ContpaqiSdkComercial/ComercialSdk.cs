using System;
using System.Text;

namespace ContpaqiSdkComercial
{
    public class ComercialSdk
    {
        public static int fAbreEmpresa(string sdkRutaEmpresa)
        {
            throw new NotImplementedException();
        }

        public static int fAltaCteProv(ref int lCteProv, ref ContpaqiSdkComercial.tCteProv tCteProv)
        {
            throw new NotImplementedException();
        }

        public static int fAltaDireccion(ref int lDireccion, ref ContpaqiSdkComercial.tDireccion tDireccion)
        {
            throw new NotImplementedException();
        }

        public static int fAltaDocumento(ref int lmovto, ref ContpaqiSdkComercial.tDocumento tDocumento)
        {
            throw new NotImplementedException();
        }

        public static int fAltaMovimiento(int v, ref int lproducto, ref ContpaqiSdkComercial.tMovimiento tMovimiento)
        {
            throw new NotImplementedException();
        }

        public static int fAltaProducto(ref int lproducto2, ref ContpaqiSdkComercial.tProducto tproducto2)
        {
            throw new NotImplementedException();
        }

        public static int fBorraDocumento()
        {
            throw new NotImplementedException();
        }

        public static int fBuscaCteProv(string cCodigoCliente)
        {
            throw new NotImplementedException();
        }

        public static int fBuscaDireccionCteProv(string value, int v)
        {
            throw new NotImplementedException();
        }

        public static int fBuscaProducto(string codigoPadre)
        {
            throw new NotImplementedException();
        }

        public static int fBuscarDocumento(string codigoConcepto, string serie, string v)
        {
            throw new NotImplementedException();
        }

        public static int fBuscaUnidad(string unidad)
        {
            throw new NotImplementedException();
        }

        public static int fCancelaDocumento()
        {
            throw new NotImplementedException();
        }

        public static void fCierraEmpresa()
        {
            throw new NotImplementedException();
        }

        public static void fDesbloqueaDocumento()
        {
            throw new NotImplementedException();
        }

        public static int fEditaCteProv()
        {
            throw new NotImplementedException();
        }

        public static int fEditaDireccion()
        {
            throw new NotImplementedException();
        }

        public static int fEditaProducto()
        {
            throw new NotImplementedException();
        }

        public static void fEditarDocumento()
        {
            throw new NotImplementedException();
        }

        public static int fEmitirDocumento(string codigoConcepto, string serie, double v1, string passwordEmisor, string v2)
        {
            throw new NotImplementedException();
        }

        public static int fEntregEnDiscoXML(string codigoConcepto, string serie, double v1, int v2, string sdkRutaReporte)
        {
            throw new NotImplementedException();
        }

        public static void fError(int sdkError, StringBuilder sError, int v)
        {
            throw new NotImplementedException();
        }

        public static int fGuardaCteProv()
        {
            throw new NotImplementedException();
        }

        public static int fGuardaDireccion()
        {
            throw new NotImplementedException();
        }

        public static void fGuardaDocumento()
        {
            throw new NotImplementedException();
        }

        public static int fGuardaProducto()
        {
            throw new NotImplementedException();
        }

        public static void fInicioSesionSDK(string sdkUsuario, string sdkClave)
        {
            throw new NotImplementedException();
        }

        public static int fLeeDatoConceptoDocto(string v1, StringBuilder iddocumentode, int v2)
        {
            throw new NotImplementedException();
        }

        public static int fLeeDatoDocumento(string v1, StringBuilder iddoc, int v2)
        {
            throw new NotImplementedException();
        }

        public static void fLeeDatoProducto(string v1, StringBuilder apNombreProducto, int v2)
        {
            throw new NotImplementedException();
        }

        public static int fLeeDatoUnidad(string v1, StringBuilder apUnidad, int v2)
        {
            throw new NotImplementedException();
        }

        public static int fPosPrimerConceptoDocto()
        {
            throw new NotImplementedException();
        }

        public static int fPosPrimerEmpresa(ref int iIdEmpresa, StringBuilder sNombreBD, StringBuilder sRutaArchivo)
        {
            throw new NotImplementedException();
        }

        public static int fPosSiguienteConceptoDocto()
        {
            throw new NotImplementedException();
        }

        public static int fPosSiguienteEmpresa(ref int iIdEmpresa, StringBuilder sNombreBD, StringBuilder sRutaArchivo)
        {
            throw new NotImplementedException();
        }

        public static int fSetDatoCteProv(string v, string razonSocial)
        {
            throw new NotImplementedException();
        }

        public static void fSetDatoDireccion(string v, string descripcion)
        {
            throw new NotImplementedException();
        }

        public static int fSetDatoDocumento(string v, string formaPago)
        {
            throw new NotImplementedException();
        }

        public static int fSetDatoProducto(string v, string nombreProducto)
        {
            throw new NotImplementedException();
        }

        public static int fSetNombrePAQ(string sdkSistema)
        {
            throw new NotImplementedException();
        }

        public static void fTerminaSDK()
        {
            throw new NotImplementedException();
        }
    }
}
