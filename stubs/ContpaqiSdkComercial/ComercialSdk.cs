using System;
using System.Text;

namespace ContpaqiSdkComercial
{
    public class ComercialSdk
    {
        internal static int fAbreEmpresa(object sdkRutaEmpresa)
        {
            throw new NotImplementedException();
        }

        internal static int fAltaCteProv(ref int lCteProv, ref ContpaqiSdkComercial.tCteProv tCteProv)
        {
            throw new NotImplementedException();
        }

        internal static int fAltaDireccion(ref int lDireccion, ref ContpaqiSdkComercial.tDireccion tDireccion)
        {
            throw new NotImplementedException();
        }

        internal static int fAltaDocumento(ref int lmovto, ref ContpaqiSdkComercial.tDocumento tDocumento)
        {
            throw new NotImplementedException();
        }

        internal static int fAltaMovimiento(int v, ref int lproducto, ref ContpaqiSdkComercial.tMovimiento tMovimiento)
        {
            throw new NotImplementedException();
        }

        internal static int fAltaProducto(ref int lproducto2, ref ContpaqiSdkComercial.tProducto tproducto2)
        {
            throw new NotImplementedException();
        }

        internal static int fBorraDocumento()
        {
            throw new NotImplementedException();
        }

        internal static int fBuscaCteProv(object cCodigoCliente)
        {
            throw new NotImplementedException();
        }

        internal static int fBuscaDireccionCteProv(object value, int v)
        {
            throw new NotImplementedException();
        }

        internal static int fBuscaProducto(string codigoPadre)
        {
            throw new NotImplementedException();
        }

        internal static int fBuscarDocumento(object codigoConcepto, string serie, string v)
        {
            throw new NotImplementedException();
        }

        internal static int fBuscaUnidad(object unidad)
        {
            throw new NotImplementedException();
        }

        internal static int fCancelaDocumento()
        {
            throw new NotImplementedException();
        }

        internal static void fCierraEmpresa()
        {
            throw new NotImplementedException();
        }

        internal static void fDesbloqueaDocumento()
        {
            throw new NotImplementedException();
        }

        internal static int fEditaCteProv()
        {
            throw new NotImplementedException();
        }

        internal static int fEditaDireccion()
        {
            throw new NotImplementedException();
        }

        internal static int fEditaProducto()
        {
            throw new NotImplementedException();
        }

        internal static void fEditarDocumento()
        {
            throw new NotImplementedException();
        }

        internal static int fEmitirDocumento(object codigoConcepto, object serie, double v1, object passwordEmisor, string v2)
        {
            throw new NotImplementedException();
        }

        internal static int fEntregEnDiscoXML(object codigoConcepto, object serie, double v1, int v2, object sdkRutaReporte)
        {
            throw new NotImplementedException();
        }

        internal static void fError(int sdkError, StringBuilder sError, int v)
        {
            throw new NotImplementedException();
        }

        internal static int fGuardaCteProv()
        {
            throw new NotImplementedException();
        }

        internal static int fGuardaDireccion()
        {
            throw new NotImplementedException();
        }

        internal static void fGuardaDocumento()
        {
            throw new NotImplementedException();
        }

        internal static int fGuardaProducto()
        {
            throw new NotImplementedException();
        }

        internal static void fInicioSesionSDK(object sdkUsuario, object sdkClave)
        {
            throw new NotImplementedException();
        }

        internal static int fLeeDatoConceptoDocto(string v1, StringBuilder iddocumentode, int v2)
        {
            throw new NotImplementedException();
        }

        internal static int fLeeDatoDocumento(string v1, StringBuilder iddoc, int v2)
        {
            throw new NotImplementedException();
        }

        internal static void fLeeDatoProducto(string v1, StringBuilder apNombreProducto, int v2)
        {
            throw new NotImplementedException();
        }

        internal static int fLeeDatoUnidad(string v1, StringBuilder apUnidad, int v2)
        {
            throw new NotImplementedException();
        }

        internal static int fPosPrimerConceptoDocto()
        {
            throw new NotImplementedException();
        }

        internal static int fPosPrimerEmpresa(ref int iIdEmpresa, StringBuilder sNombreBD, StringBuilder sRutaArchivo)
        {
            throw new NotImplementedException();
        }

        internal static int fPosSiguienteConceptoDocto()
        {
            throw new NotImplementedException();
        }

        internal static int fPosSiguienteEmpresa(ref int iIdEmpresa, StringBuilder sNombreBD, StringBuilder sRutaArchivo)
        {
            throw new NotImplementedException();
        }

        internal static int fSetDatoCteProv(string v, string razonSocial)
        {
            throw new NotImplementedException();
        }

        internal static int fSetDatoCteProv(string v, object usoCfdi)
        {
            throw new NotImplementedException();
        }

        internal static void fSetDatoDireccion(string v, object descripcion)
        {
            throw new NotImplementedException();
        }

        internal static int fSetDatoDocumento(string v, object formaPago)
        {
            throw new NotImplementedException();
        }

        internal static int fSetDatoProducto(string v, string nombreProducto)
        {
            throw new NotImplementedException();
        }

        internal static int fSetNombrePAQ(object sdkSistema)
        {
            throw new NotImplementedException();
        }

        internal static void fTerminaSDK()
        {
            throw new NotImplementedException();
        }
    }
}
