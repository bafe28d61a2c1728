using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common.Response;
using Common.ValueObjects;
using Domain.Models;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing;
using Common.Enums;
using ContpaqiSdkComercial;

namespace Domain.Service
{
    /// <summary>
    /// Runs product, client and invoice work through the commercial SDK in one process-wide
    /// session. Each public operation loads the configuration, opens the SDK and company, does its
    /// work, then closes and restores the working directory.
    /// </summary>
    public class FacturaService : IFacturaService, Common.Contracts.IOpenerFacturas
    {
        string LibPath = "";

        [DllImport("KERNEL32", EntryPoint = "SetCurrentDirectory")]
        public static extern int SetCurrentDirectory(string pPtrDirActual);

        int SdkResultado;
        /// <summary>
        /// These flags are static, so they describe one SDK session shared by every instance in the
        /// process. terminarProceso closes the company and the SDK only when the matching flag is
        /// true, and clears each flag only after its close call returns.
        /// </summary>
        static bool sdkAbierto = false, empresaAbierta = false;
        CFDIComprobanteModelo cFDIComprobanteModelo = new CFDIComprobanteModelo();
        ClienteModelo clienteModelo = new ClienteModelo();
        ReporteSqlModelo reporteSqlModelo = new ReporteSqlModelo();
        AuditoriaModelo auditoriaModelo = new AuditoriaModelo();

        public string sistema { get; set; }
        public long idSucursal { get; set; }
        Common.Contpaqi.ConfiguracionContpaqi configuracion;
        public Common.Contracts.IOpenerFacturas opener { get; set; }

        public FacturaService()
        {
            // The directory is captured once at construction. Finally blocks and cerrarSDK restore
            // it after SDK work.
            LibPath = System.IO.Directory.GetCurrentDirectory();
        }

        void inicializar()
        {
            try
            {
                // The configuration is reloaded on every public call, keyed by sistema, this
                // machine's name and idSucursal. Any failure leaves it null, which callers report
                // as "not loaded".
                configuracion = cFDIComprobanteModelo.obtenerConfiguracionContpaqi(sistema, Environment.MachineName,idSucursal);
            }
            catch
            {
                configuracion = null;
            }
        }

        /// <summary>
        /// Opens and closes the SDK and the company in order and concatenates each step's result.
        /// An empty text after "--&gt;" means that step succeeded. Each step runs even when the one
        /// before it failed.
        /// </summary>
        public Respuesta ValidarConexion()
        {
            inicializar();
            Respuesta respuesta = new Respuesta();
            try
            {
                if (configuracion == null)
                {
                    respuesta.Mensage = "Los datos de configuración no se han cargado";
                    return respuesta;
                }

                // The SDK is called with the process working directory set to its executables
                // folder. The finally block below puts LibPath back.
                SetCurrentDirectory(configuracion.SdkRutaEjecutables);
                respuesta.Mensage += "[Abrir SKD --> " + abrirSDK() + "] - ";
                respuesta.Mensage += "[Abrir EMPRESA --> " + abrirEmpresa() + "] - ";
                respuesta.Mensage += "[Cerrar Empresa EMPRESA --> " + cerrarEmpresa() + "] - ";
                respuesta.Mensage += "[Cerrar SKD --> " + cerrarSDK() + "] - ";
            }
            catch (Exception ex)
            {
                respuesta.Mensage += " " + ex.Message + " - " + ex.InnerException + "\n Ruta SDK: " + configuracion.SdkRutaEjecutables + "\n Error " + ex.StackTrace;
            }
            finally
            {
                desbloqueaDocumento();
                SetCurrentDirectory(LibPath);
            }
            return respuesta;

        }

        /// <summary>
        /// Returns the product name, or an empty string both when the code is not found and on any
        /// other SDK error. The 255 capacity matches the length passed to fLeeDatoProducto.
        /// </summary>
        public string buscarProducto(string codigo)
        {

            String CodigoPadre = codigo;
            System.Text.StringBuilder ApNombreProducto = new System.Text.StringBuilder(255);
            SdkResultado = ComercialSdk.fBuscaProducto(CodigoPadre);
            if (SdkResultado != 0)
            {
                return "";
            }
            else
            {
                ComercialSdk.fLeeDatoProducto("CNOMBREPRODUCTO", ApNombreProducto, 255);
                return ApNombreProducto.ToString();
            }

        }


        public string abrirSDK()
        {
            sdkAbierto = false;

            ComercialSdk.fInicioSesionSDK(configuracion.SdkUsuario, configuracion.SdkClave);
            SdkResultado = ComercialSdk.fSetNombrePAQ(configuracion.SdkSistema);

            if (SdkResultado != 0)
                return "Error al abrir el SDK " + errorSDK(SdkResultado);

            sdkAbierto = true;
            return "";
        }

        /// <summary>
        /// The buffer starts with the numeric code, so code 0 yields just "0". Any other code is
        /// passed to fError with a capacity of 512.
        /// </summary>
        string errorSDK(int SdkError)
        {
            StringBuilder sError = new StringBuilder(512);
            sError.Append(SdkError);
            if (SdkError != 0)
                ComercialSdk.fError(SdkError, sError, 512);
            return sError.ToString();
        }

        public string abrirEmpresa()
        {
            empresaAbierta = false;
            SdkResultado = ComercialSdk.fAbreEmpresa(configuracion.SdkRutaEmpresa);
            if (SdkResultado != 0)
                return "Error al abrir la Empresa " + errorSDK(SdkResultado);

            empresaAbierta = true;
            return "";
        }



        /// <summary>
        /// The suffix 0001-A marks a failure opening the session and 0001-C a failure closing it.
        /// Messages from guardadoProducto come without a suffix. Once iniciarProceso has run, every
        /// path calls terminarProceso.
        /// </summary>
        public Respuesta GuardarProducto(Common.Entities.Producto producto)
        {
            inicializar();
            Respuesta respuesta = new Respuesta();
            try
            {

                string mensaje = iniciarProceso();

                if (mensaje.Trim().Length > 0)
                {
                    terminarProceso();

                    respuesta.Mensage = mensaje + " 0001-A";

                    return respuesta;
                }

                mensaje = guardadoProducto(producto);

                if (mensaje.Trim().Length > 0)
                {
                    respuesta.Mensage = mensaje;
                    terminarProceso();
                    return respuesta;
                }

                mensaje = terminarProceso();

                if (mensaje.Trim().Length > 0)
                {
                    respuesta.Mensage = mensaje + " 0001-C";
                    return respuesta;
                }

                respuesta.Exito = 1;
                respuesta.Mensage = "El producto se registró de manera correcta";

            }
            catch (Exception ex)
            {
                respuesta.Mensage += " " + ex.Message + " - " + ex.InnerException + "\n Ruta SDK: " + configuracion.SdkRutaEjecutables + "\n Error " + ex.StackTrace;
            }
            finally
            {
                desbloqueaDocumento();
                SetCurrentDirectory(LibPath);
            }
            return respuesta;

        }

        /// <summary>
        /// The unit code is looked up first because the product stores CIDUNIDADBASE as the unit's
        /// numeric id.
        /// </summary>
        string editarProducto(Common.Entities.Producto producto)
        {
            string CodigoPadre = producto.codigoInterno;
            string NombreProducto = producto.descripcion;
            StringBuilder apUnidad = new StringBuilder();
            int lUnidad = 0;

            SdkResultado = ComercialSdk.fBuscaUnidad(producto.unidad.unidad);

            if (SdkResultado != 0)
                return "0005 - GP - Error al obtner la informacion de la unidad del producto " + errorSDK(SdkResultado);

            SdkResultado = ComercialSdk.fLeeDatoUnidad("CIDUNIDAD", apUnidad, 255);

            if (SdkResultado != 0)
                return "0006 - GP - Error al obtener el ID de la unidad " + errorSDK(SdkResultado);

            // int.Parse throws if CIDUNIDAD is not numeric, and a zero id is rejected just below.
            lUnidad = int.Parse(apUnidad.ToString());

            if (lUnidad == 0)
                return "0007 - GP - Error al obtener el ID de la unidad (CERO) " + errorSDK(SdkResultado);

            SdkResultado = ComercialSdk.fBuscaProducto(CodigoPadre);

            if (SdkResultado != 0)
                return "0008 - GP - Error al buscar el producto " + errorSDK(SdkResultado);

            SdkResultado = ComercialSdk.fEditaProducto();

            if (SdkResultado != 0)
                return "0009 - GP - Error al editar el producto " + errorSDK(SdkResultado);

            SdkResultado = ComercialSdk.fSetDatoProducto("CNOMBREPRODUCTO", NombreProducto);
            SdkResultado = ComercialSdk.fSetDatoProducto("CIDUNIDADBASE", lUnidad.ToString());
            SdkResultado = ComercialSdk.fSetDatoProducto("CCLAVESAT", producto.codigoFiscal);

            // Only the save result decides success. The three field setters above are overwritten
            // without being checked.
            SdkResultado = ComercialSdk.fGuardaProducto();

            if (SdkResultado != 0)
                return "0010 - GP - Error al guardar el producto " + errorSDK(SdkResultado);


            return "";
        }


        /// <summary>
        /// A non-zero fBuscaProducto is taken as "does not exist" and creates the product with
        /// stock control 1 and type 1. An existing product goes through editarProducto, so its
        /// name, unit and SAT key are rewritten.
        /// </summary>
        string guardadoProducto(Common.Entities.Producto producto)
        {

            ContpaqiSdkComercial.tProducto tproducto = new ContpaqiSdkComercial.tProducto();
            int lproducto = 0;

            tproducto.cCodigoProducto = producto.codigoInterno;
            tproducto.cNombreProducto = producto.descripcion;
            tproducto.cCodigoUnidadBase = producto.unidad.unidad;
            tproducto.cControlExistencia = 1;
            tproducto.cTipoProducto = 1;
            // The month comes first, and the '/' in the pattern is replaced by the current
            // culture's date separator.
            tproducto.cFechaAltaProducto = DateTime.Today.ToString("MM/dd/yyyy");

            SdkResultado = ComercialSdk.fBuscaProducto(tproducto.cCodigoProducto);

            if (SdkResultado != 0)
            {
                SdkResultado = ComercialSdk.fAltaProducto(ref lproducto, ref tproducto);
                if (SdkResultado != 0)
                    return "0001 - GP - Error al dar de alta el producto " + errorSDK(SdkResultado);

                SdkResultado = ComercialSdk.fEditaProducto();
                if (SdkResultado != 0)
                    return "0002 - GP - Error al editar el producto " + errorSDK(SdkResultado);

                // The SAT key is set by a separate edit after the product has been created.
                SdkResultado = ComercialSdk.fSetDatoProducto("CCLAVESAT", producto.codigoFiscal);
                if (SdkResultado != 0)
                    return "0003 - GP - Error al setear la clave sat al producto " + errorSDK(SdkResultado);

                SdkResultado = ComercialSdk.fGuardaProducto();
                if (SdkResultado != 0)
                    return "0004 - GP - Error al guardar el producto " + errorSDK(SdkResultado);



            }
            else
            {
                //si existe edito porque traes parámetros pueden haber cambiado
                return editarProducto(producto);

            }
            return "";
        }

        /// <summary>
        /// The order is unlock, close the company, then end the SDK. Each failure is appended to
        /// the returned message, and a flag is cleared only when its close call did not throw.
        /// </summary>
        string terminarProceso()
        {
            string mensaje = desbloqueaDocumento();
            if (empresaAbierta)
            {
                try
                {
                    ComercialSdk.fCierraEmpresa();
                    empresaAbierta = false;
                }
                catch
                {
                    mensaje = mensaje + " - [Error al cerrar la Empresa]";
                }
            }

            if (sdkAbierto)
            {
                try
                {
                    ComercialSdk.fTerminaSDK();
                    sdkAbierto = false;
                }
                catch
                {
                    mensaje = mensaje + " - [Error al cerrar el SDK]";
                }
            }

            // Every close through this path waits a fixed 2.5 seconds before returning, so each
            // public operation that ends the session takes at least that long before the next one
            // can reopen the SDK.
            System.Threading.Thread.Sleep(2500);
            return mensaje;
        }

        public string desbloqueaDocumento()
        {
            string mensaje = "";
            try
            {
                ComercialSdk.fDesbloqueaDocumento();
            }
            catch
            {
                mensaje = mensaje + " - [Error al desbloquear el Documento]";
            }

            return mensaje;
        }

        /// <summary>
        /// Returns an empty string on success. Messages from the session and company steps are
        /// concatenated, and the company is opened even if the session step reported an error.
        /// </summary>
        string iniciarProceso()
        {
            string mensaje = "";

            if (configuracion == null)
            {
                return "Los datos de configuración no se han cargado";
            }

            // Every SDK call after this point runs in the executables folder. Each public caller
            // restores LibPath in its finally block.
            SetCurrentDirectory(configuracion.SdkRutaEjecutables);

            //ConexiónSDK--------------------------------------------
            sdkAbierto = false;
            
            try
            {
                cambiarTextoEstatus("Iniciando sesión en el SDK", Color.MediumSeaGreen);
                ComercialSdk.fInicioSesionSDK(configuracion.SdkUsuario, configuracion.SdkClave);
                SdkResultado = ComercialSdk.fSetNombrePAQ(configuracion.SdkSistema);

                if (SdkResultado != 0)
                    mensaje = mensaje + "Error al abrir el SDK " + errorSDK(SdkResultado);
            }
            catch (Exception ex)
            {
                return "Error al iniciar sesión o al setear el sistema. " + ex.Message;
            }
            // This is reached even when fSetNombrePAQ returned an error, so terminarProceso still
            // calls fTerminaSDK. Only an exception from the session calls returns early with the
            // flag left false.
            sdkAbierto = true;

            //Abrir empresa-----------------------------------------
            cambiarTextoEstatus("Abriendo empresa "+ System.IO.Path.GetFileName(configuracion.SdkRutaEmpresa), Color.MediumSeaGreen);
            empresaAbierta = false;
           
            SdkResultado = ComercialSdk.fAbreEmpresa(configuracion.SdkRutaEmpresa);
            if (SdkResultado != 0)
                mensaje = mensaje + "Error al abrir la Empresa " + errorSDK(SdkResultado);

            // This flag is set even when fAbreEmpresa failed and the error was only appended to
            // the message. The caller then sees a non-empty message and calls terminarProceso,
            // which still calls fCierraEmpresa.
            empresaAbierta = true;

            return mensaje;
        }


        ///-----------------------------------------------------------------------------------------///
        ///----------------------------------GUARDAR CLIENTE------------------------------------------///
        ///-------------------------------------------------------------------------------------------///
        public Respuesta GuardarCliente(Common.Entities.Cliente cliente)
        {
            inicializar();
            Respuesta respuesta = new Respuesta();
            try
            {
                string mensaje = iniciarProceso();

                if (mensaje.Trim().Length > 0)
                {
                    terminarProceso();

                    respuesta.Mensage = mensaje + " 0001-A";
                    return respuesta;
                }

                mensaje = guardadoCliente(cliente);

                if (mensaje.Trim().Length > 0)
                {
                    respuesta.Mensage = mensaje;
                    terminarProceso();
                    return respuesta;
                }

                mensaje = terminarProceso();

                if (mensaje.Trim().Length > 0)
                {
                    respuesta.Mensage = mensaje + " 0001-C";
                    return respuesta;
                }

                respuesta.Exito = 1;
                respuesta.Mensage = "El cliente se registró de manera correcta";

            }
            catch (Exception ex)
            {
                respuesta.Mensage += " " + ex.Message + " - " + ex.InnerException + "\n Ruta SDK: " + configuracion.SdkRutaEjecutables + "\n Error " + ex.StackTrace;
            }
            finally
            {
                desbloqueaDocumento();
                SetCurrentDirectory(LibPath);
            }
            return respuesta;

        }

        /// <summary>
        /// The client code in the company is idDatosFiscales as text, and every lookup in this
        /// class uses that same text. A new client is created and then completed by
        /// editaCliente(false); an existing one goes straight to editaCliente(true).
        /// </summary>
        string guardadoCliente(Common.Entities.Cliente cliente)
        {

            ContpaqiSdkComercial.tCteProv tCteProv = new ContpaqiSdkComercial.tCteProv();
            int lCteProv = 0;

            tCteProv.cCodigoCliente = cliente.datosFiscales.idDatosFiscales.ToString();
            tCteProv.cRazonSocial = cliente.datosFiscales.nombreRazonSocial;
            tCteProv.cRFC = cliente.datosFiscales.rfc;
            // Every new client gets this fixed currency name.
            tCteProv.cNombreMoneda = "Peso Mexicano";
            tCteProv.cTipoCliente = 1;

            SdkResultado = ComercialSdk.fBuscaCteProv(tCteProv.cCodigoCliente);
            if (SdkResultado != 0)
            {
                SdkResultado = ComercialSdk.fAltaCteProv(ref lCteProv, ref tCteProv);
                if (SdkResultado != 0)
                    return "0001-G Error al guardar el Cliente " + errorSDK(SdkResultado);

                return editaCliente(cliente,false);
            }
            else
            {
                return editaCliente(cliente,true);
            }
        }

        /// <summary>
        /// Rewrites the fiscal fields and e-mails of a client that must already exist, then saves
        /// its fiscal address. Only the fGuardaCteProv result decides success of the field part.
        /// </summary>
        string editaCliente(Common.Entities.Cliente cliente, bool vieneDeEditar)
        {
            string CodigoCliente = cliente.datosFiscales.idDatosFiscales.ToString();
            string RazonSocial = cliente.datosFiscales.nombreRazonSocial;
            string RFC = cliente.datosFiscales.rfc;

            SdkResultado = ComercialSdk.fBuscaCteProv(CodigoCliente);

            if (SdkResultado != 0)
                return "0006-G " + errorSDK(SdkResultado);

            SdkResultado = ComercialSdk.fEditaCteProv();

            if (SdkResultado != 0)
                return "0007-G " + errorSDK(SdkResultado);

            SdkResultado = ComercialSdk.fSetDatoCteProv("CRAZONSOCIAL", RazonSocial);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CRFC", RFC);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CREGIMFISC", cliente.datosFiscales.regimenFiscal);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CUSOCFDI", cliente.datosFiscales.usoCfdi);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CEMAIL1", cliente.datosFiscales.correo);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CEMAIL2", cliente.datosFiscales.correo2);
            SdkResultado = ComercialSdk.fSetDatoCteProv("CEMAIL3", cliente.datosFiscales.correo3);

            SdkResultado = ComercialSdk.fGuardaCteProv();

            if (SdkResultado != 0)
                return "0008-G " + errorSDK(SdkResultado);


            #region guardarDomicilio

            string resultado = guardarDomicilioFiscalCliente(cliente,vieneDeEditar);

            if (resultado.Trim().Length > 0)
            {
                return resultado;
            }

            #endregion

            return "";
        }

        /// <summary>
        /// Saves address 0, the fiscal one. A new client always gets it added from tDireccion. An
        /// existing client gets it added only when the lookup fails. Afterwards it is always
        /// searched, edited and saved.
        /// </summary>
        string guardarDomicilioFiscalCliente(Common.Entities.Cliente cliente,bool vieneDeEditar)
        {
            ContpaqiSdkComercial.tDireccion tDireccion = new ContpaqiSdkComercial.tDireccion();
            int lDireccion = 1;

            SdkResultado = ComercialSdk.fBuscaCteProv(cliente.datosFiscales.idDatosFiscales.ToString());

            if (SdkResultado != 0)
                return "0002-G " + errorSDK(SdkResultado);

            bool mandarAAgregar = true;
            if (vieneDeEditar)
            {
                //VER SI VIENE CON IDDIRECCION 0=FISCAL 1..N=NO FISCALES
                SdkResultado = ComercialSdk.fBuscaDireccionCteProv(cliente.datosFiscales.idDatosFiscales.ToString(), 0);
                if (SdkResultado != 0) //no existe
                {
                    // A false value here means the fiscal address is missing and must be added
                    // below.
                    mandarAAgregar = false;
                    //SI NO EXISTE, CONTINUAR PARA AGREGAR FISCAL
                }
            }


            if (!vieneDeEditar || mandarAAgregar == false)
            {
                tDireccion.cCodCteProv = cliente.datosFiscales.idDatosFiscales.ToString();
                tDireccion.cTipoCatalogo = 1;
                tDireccion.cTipoDireccion = 1;

                tDireccion.cPais = cliente.datosFiscales.pais.descripcion;
                tDireccion.cCodigoPostal = cliente.datosFiscales.codigoPostal;
                tDireccion.cEstado = cliente.datosFiscales.estado.descripcion;
                tDireccion.cCiudad = cliente.datosFiscales.ciudad.descripcion;
                tDireccion.cColonia = cliente.datosFiscales.colonia;
                tDireccion.cNombreCalle = cliente.datosFiscales.calle;
                tDireccion.cNumeroExterior = cliente.datosFiscales.numeroExterior;
                tDireccion.cNumeroInterior = cliente.datosFiscales.numeroInterior;
                tDireccion.cEmail = cliente.datosFiscales.correo;

                SdkResultado = ComercialSdk.fAltaDireccion(ref lDireccion, ref tDireccion);
                if (SdkResultado != 0)
                    return "0003-G " + errorSDK(SdkResultado);


            }

            //POR SI ACASO TAMBIEN SE PUEDE PODER EDITAR EN UNA ACTUALIZACION EN VEZ DE UN DELETE Y ADD
            //POR ESO PUSE ESTA VARIABLE EN EL METODO
            SdkResultado = ComercialSdk.fBuscaDireccionCteProv(cliente.datosFiscales.idDatosFiscales.ToString(), 0);

            if (SdkResultado != 0)
                return "0004-G " + errorSDK(SdkResultado);

            SdkResultado = ComercialSdk.fEditaDireccion();

            if (SdkResultado != 0)
                return "0001-5 " + errorSDK(SdkResultado);

            // Municipio and phone are not filled in tDireccion, so they are set here on both
            // paths.
            ComercialSdk.fSetDatoDireccion("CMUNICIPIO", cliente.datosFiscales.municipio.descripcion);
            ComercialSdk.fSetDatoDireccion("CTELEFONO1", cliente.datosFiscales.telefono);

            //USE EL IF DESPUES DE SETEAR EL TELEFONO1 PORQUE NECESITO ESO SIEMPRE
            if (vieneDeEditar)
            {
                ComercialSdk.fSetDatoDireccion("CESTADO", cliente.datosFiscales.estado.descripcion);
                ComercialSdk.fSetDatoDireccion("CCIUDAD", cliente.datosFiscales.ciudad.descripcion);
                ComercialSdk.fSetDatoDireccion("CMUNICIPIO", cliente.datosFiscales.municipio.descripcion);
                ComercialSdk.fSetDatoDireccion("CCOLONIA", cliente.datosFiscales.colonia);
                ComercialSdk.fSetDatoDireccion("CCODIGOPOSTAL", cliente.datosFiscales.codigoPostal);
                ComercialSdk.fSetDatoDireccion("CNOMBRECALLE", cliente.datosFiscales.calle);
                ComercialSdk.fSetDatoDireccion("CNUMEROEXTERIOR", cliente.datosFiscales.numeroExterior);
                ComercialSdk.fSetDatoDireccion("CNUMEROINTERIOR", cliente.datosFiscales.numeroInterior);
                ComercialSdk.fSetDatoDireccion("CEMAIL", cliente.datosFiscales.correo);
            }

            SdkResultado = ComercialSdk.fGuardaDireccion();

            if (SdkResultado != 0)
                return "0006-G " + errorSDK(SdkResultado);

            return "";
        }


        ///---------------------------------------------------------------------------------------------------------------///
        ///----------------------------------------GENERAR FACTURA------------------------------------------------///
        ///--------------------------------------------------------------------------------------------------------------///

        /// <summary>
        /// Obtiene la serie y folio para la venta en base a un tipo de documento para facturación.
        /// </summary>
        /// <param name="documento"></param>
        /// <returns></returns>
        Common.Contpaqi.Documento obtenerSerieFolio(Common.Contpaqi.Documento documento)
        {
            // Returns null when the configuration is missing or either model call fails, and
            // callers treat null as failure. Serie, concept, company and route come from the
            // configuration before the document is registered.
            if (configuracion==null)
            {
                return null;
            }
            documento.serie = configuracion.serie;
             documento.codigoConcepto= configuracion.codigoConcepto ;
            documento.idEmpresaContpaq = configuracion.idEmpresaContpaq;
            documento.rutaDocumentos =    configuracion.SdkRutaComprobantes;

            documento = cFDIComprobanteModelo.registrarDocumentoContpaqi(documento);

            if (documento == null)
            {
                return null;
            }

            // For generic RFCs, the stored generic data is updated only when a non-empty
            // razonSocialGenerica was supplied.
            if (Common.Utils.Listas.rfcGenericos().Contains(documento.datosFiscales.rfc))
            {
                //OPENER SOLO APLICA CUANDO NO SE VAN POR LOTES O POR MINUTOS PROGRAMADOS CONFIGURADOS
                if (documento.razonSocialGenerica != null && documento.razonSocialGenerica.Trim().Length > 0)
                {
                    documento = cFDIComprobanteModelo.actualizarDatosGenericosContpaqi(documento);

                    if (documento == null)
                    {
                        return null;
                    }
                }
            }

            return documento;
        }


        public Respuesta GenerarDocumento(Common.Contpaqi.Documento documento)
        {
            cambiarTextoEstatus("Inicializando SDK", Color.MediumSeaGreen);
            inicializar();
            Respuesta respuesta = new Respuesta();
            try
            {
                cambiarTextoEstatus("Validando cancelación", Color.MediumSeaGreen);
                //VALIDAR CANCELADO
                if (documento.elementoCancelado)
                {
                    respuesta.Mensage = "Elemento Cancelado, no se puede continuar";
                    return respuesta;
                }

                cambiarTextoEstatus("Validando pagos", Color.MediumSeaGreen);
                if (!documento.elementoPagado)
                {
                    respuesta.Mensage = "Elemento no pagado, no se puede continuar";
                    return respuesta;
                }

                //VERIFICAR SI ES QUE TIENE ALGUNA DEVOLUCIÓN
                cambiarTextoEstatus("Validando devolución", Color.MediumSeaGreen);
                if (documento.elemento == Common.ValueObjects.TipoElemento.REMISION)
                {
                    bool existeRemDevAplicada = new DevolucionModelo().existeDevolucion(ElementoDevolucion.REMISION, documento.idElemento);
                    if (existeRemDevAplicada)
                    {
                        respuesta.Mensage = "La remisión tiene una devolución, no se puede continuar con la generación del comprobante Fiscal.";
                        return respuesta;
                    }

                }
                else if (documento.elemento == Common.ValueObjects.TipoElemento.TICKET)
                {
                    bool existeTicketDevAplicada = new DevolucionModelo().existeDevolucion(ElementoDevolucion.TICKET, documento.idElemento);
                    if (existeTicketDevAplicada)
                    {
                        respuesta.Mensage = "El ticket tiene una devolución, no se puede continuar con la generación del comprobante Fiscal.";
                        return respuesta;
                    }

                }

                cambiarTextoEstatus("Obteniendo la serie y folio", Color.MediumSeaGreen);
                //OBTENER EL FOLIO Y EL CONCEPTO
                documento = obtenerSerieFolio(documento);

                if (documento == null)
                {
                    respuesta.Mensage = "No se pudo obtener la serie o el folio para el comprobante";
                    return respuesta;
                }

                // The audit entry is written before the stamped and product checks, so it is
                // recorded even for requests that stop at them.
                auditoriaModelo.guardar(null, string.Format("FACTURAS - RFC:{0},SERIE:{1},FOLIO:{2},FORMA_PAGO:{3},METODO_PAGO:{4},REGIMEN:{5},USO:{6}", 
                    documento.datosFiscales.rfc,
                    documento.serie,
                    documento.folio,
                    documento.formaPago, 
                    documento.metodoPago,
                    documento.regimenFiscal, 
                    documento.usoCfdi),"");

                cambiarTextoEstatus("Validando timbre existente", Color.MediumSeaGreen);
                //validar que no se vaya a volver a timbrar
                if (documento.timbrado)
                {
                    // Exito 2 is also used for missing products and soloGuardar. Only a full run
                    // through emission sets 1.
                    respuesta.Exito = 2;
                    respuesta.Mensage = "El elemento ya se encuentra timbrado, no es posible continuar.";
                    return respuesta;
                }

                //AGREGADO 4/NOV/2022
                if (documento.productosValidar != null && documento.productosValidar.Count() > 0)
                {
                    cambiarTextoEstatus("Validando productos existentes", Color.MediumSeaGreen);
                    string productosNoExisten = "";
                    var productosfaltantes = reporteSqlModelo.validarProductosExistentes(documento.productosValidar);

                    if (productosfaltantes != null)
                    {
                        productosNoExisten = String.Join(",", productosfaltantes);
                    }

                    if (productosNoExisten.Trim().Length > 0)
                    {
                        respuesta.Data = documento;
                        respuesta.Exito = 2;
                        respuesta.Mensage = "=>Productos no existentes.\n   =>" + productosNoExisten + ".\n";
                        return respuesta;
                    }
                }

                // This returns before the SDK is opened, after obtenerSerieFolio has already
                // registered the document. Exito 2 tells it apart from a full run.
                if (documento.soloGuardar)
                {
                    respuesta.Data = documento;
                    respuesta.Exito = 2;
                    respuesta.Mensage = "Guardado correctamente";
                    return respuesta;
                }


                cambiarTextoEstatus("Iniciando proceso",Color.MediumSeaGreen);
                string mensaje = iniciarProceso();

                if (mensaje.Trim().Length > 0)
                {
                    terminarProceso();

                    respuesta.Mensage = mensaje + " 0001-A";

                    return respuesta;
                }

                cambiarTextoEstatus("Validando el cliente", Color.MediumSeaGreen);
                //VALIDAR CLIENTE
                mensaje = validarCliente(documento);
                if (mensaje.Trim().Length > 0)
                {

                    respuesta.Mensage = mensaje;
                    terminarProceso();
                    return respuesta;
                }

                //AQUI SE BORRA EL DOCUMENTO QUE SE PUDO GENERAR CUANDO NO INCLUIA EL CódigoComercial
                if (documento.idDocumento > 0 && documento.timbrado == false)
                {
                    cambiarTextoEstatus("Eliminando documento para reemplazar", Color.MediumSeaGreen);
                    mensaje = eliminarDocumento(documento);
                    if (mensaje.Trim().Length > 0)
                    {

                        respuesta.Mensage = mensaje;
                        terminarProceso();
                        return respuesta;
                    }
                    documento.idDocumento = 0;
                }

                cambiarTextoEstatus("Generando documento", Color.MediumSeaGreen);
                mensaje = generacionDocumento(documento);
                respuesta.Data = documento;
                if (mensaje.Trim().Length > 0)
                {

                    respuesta.Mensage = mensaje;
                    terminarProceso();
                    return respuesta;
                }

                cambiarTextoEstatus("Terminando el proceso", Color.MediumSeaGreen);
                mensaje = terminarProceso();

                if (mensaje.Trim().Length > 0)
                {
                    respuesta.Mensage = mensaje + " 0001-C";
                    return respuesta;
                }

                respuesta.Exito = 1;
                respuesta.Mensage = "Documento generado correctamente";

            }
            catch (Exception ex)
            {
                // configuracion can be null here when loading failed, hence the null-conditional.
                respuesta.Mensage += " " + ex.Message + " - " + ex.InnerException + "\n Ruta SDK: " + configuracion?.SdkRutaEjecutables + "\n Error " + ex.StackTrace;
            }
            finally
            {
                // This runs on every exit, including early returns before the SDK was opened and
                // after terminarProceso already ran. desbloqueaDocumento swallows its own
                // exception, and the working directory then returns to LibPath.
                desbloqueaDocumento();
                SetCurrentDirectory(LibPath);
            }
            respuesta.Data = documento;
            return respuesta;

        }

        /// <summary>
        /// The client is registered only when it is not found. An existing client is left untouched
        /// here, and generacionDocumento still updates its uso CFDI and régimen.
        /// </summary>
        string validarCliente(Common.Contpaqi.Documento documento)
        {
            string mensaje = "";
            Common.Entities.Cliente cliente = new Common.Entities.Cliente();
            cliente.datosFiscales = documento.datosFiscales;

            SdkResultado = ComercialSdk.fBuscaCteProv(cliente.datosFiscales.idDatosFiscales.ToString());
            if (SdkResultado != 0)
            {
                mensaje = guardadoCliente(cliente);
                if (mensaje.Trim().Length > 0)
                {

                    mensaje = mensaje + " - AC01 - No se pudo registrar la información del cliente.";

                }
            }

            return mensaje;
        }


        /// <summary>
        /// Busca y elimina el documento existente para poder ser reemplazado por otro
        /// </summary>
        /// <param name="documento"></param>
        /// <returns></returns>
        string eliminarDocumento(Common.Contpaqi.Documento documento)
        {

            string Serie = documento.serie;
            //se hace doble conversion porque viene con ceros al inicio y causaba error al no encontrar el folio
            double Folio = Convert.ToDouble(documento.folio.ToString());

            // The search uses the concept from configuration together with the document's series,
            // matching the values generacionDocumento creates with.
            SdkResultado = ComercialSdk.fBuscarDocumento(configuracion.codigoConcepto, Serie, Folio.ToString());

            if (SdkResultado != 0)
            {
                // Result 3 is the one this class treats as "not found". generacionDocumento and
                // generacionFormatos read it the same way.
                if (SdkResultado == 3)
                {
                    //no se encontro el documento
                    return "";
                }
                else
                {
                    return string.Format("0001-E - Error al buscar el documento a eliminar [{0}-{1}-{2}] - ", documento.serie, documento.folio, documento.codigoConcepto) + errorSDK(SdkResultado);
                }
            }

            SdkResultado = ComercialSdk.fBorraDocumento();

            if (SdkResultado != 0)
                return "0002-E " + errorSDK(SdkResultado);

            return "";

        }

        string generacionDocumento(Common.Contpaqi.Documento documento)
        {
            string CodigoCliente = documento.datosFiscales.idDatosFiscales.ToString();
            ContpaqiSdkComercial.tDocumento tDocumento = new ContpaqiSdkComercial.tDocumento();
            ContpaqiSdkComercial.tMovimiento tMovimiento = new ContpaqiSdkComercial.tMovimiento();
            StringBuilder iddoc = new StringBuilder();
            StringBuilder total = new StringBuilder();
            int lmovto = 0;
            int lproducto = 0;
            string serie = configuracion.serie;
            double apFolio = Convert.ToDouble(documento.folio);
            string almacenDefault = "1";

            cambiarTextoEstatus("Buscando documento", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fBuscarDocumento(configuracion.codigoConcepto, serie, apFolio.ToString());
            //si el documento no existe lo creamos

            if (SdkResultado == 3)
            {
                cambiarTextoEstatus("Buscando cliente", Color.MediumSeaGreen);
                SdkResultado = ComercialSdk.fBuscaCteProv(CodigoCliente);
                if (SdkResultado != 0)
                {
                    return "001 - Error al buscar el cliente - " + errorSDK(SdkResultado);
                }

                cambiarTextoEstatus("Editar cliente", Color.MediumSeaGreen);
                SdkResultado = ComercialSdk.fEditaCteProv();

                // Each field is set only if the previous call succeeded, so the single check below
                // reports the first failing step.
                if (SdkResultado == 0)
                    SdkResultado = ComercialSdk.fSetDatoCteProv("CUSOCFDI", documento.usoCfdi);
                if (SdkResultado == 0)
                    SdkResultado = ComercialSdk.fSetDatoCteProv("CREGIMFISC", documento.regimenFiscal);

                if (SdkResultado != 0)
                {
                    return "002 - Error al editar el cliente - " + errorSDK(SdkResultado);
                }
                SdkResultado = ComercialSdk.fGuardaCteProv();
                if (SdkResultado != 0)
                {
                    return "003 - error al guardar el cliente - " + errorSDK(SdkResultado);
                }

                // The local copy of régimen and uso CFDI is updated only after the company
                // accepted the same values.
                clienteModelo.actualizarRegimenFiscal(documento.datosFiscales.idDatosFiscales, documento.regimenFiscal, documento.usoCfdi);

                #region Alta documento
                StringBuilder sb = new StringBuilder("004 - Error en el alta del documento");

                cambiarTextoEstatus("Alta del documento", Color.MediumSeaGreen);
                tDocumento.aCodConcepto = configuracion.codigoConcepto;
                tDocumento.aSerie = serie;
                tDocumento.aFolio = apFolio;
                // The month comes first, and the '/' in the pattern is replaced by the current
                // culture's date separator.
                tDocumento.aFecha = DateTime.Today.ToString("MM/dd/yyyy");
                tDocumento.aCodigoCteProv = CodigoCliente;
                tDocumento.aSistemaOrigen = configuracion.sistemaOrigen;
                // Every document uses currency number 1 with exchange rate 1.0.
                tDocumento.aNumMoneda = 1;
                tDocumento.aTipoCambio = 1.0;
                SdkResultado = ComercialSdk.fAltaDocumento(ref lmovto, ref tDocumento);
                if (SdkResultado != 0)
                {
                    sb.Append("SdkDocumento.aCodConcepto -> " + tDocumento.aCodConcepto + "\n");
                    sb.Append("SdkDocumento.aSerie -> " + tDocumento.aSerie + "\n");
                    sb.Append("SdkDocumento.aFolio -> " + tDocumento.aFolio.ToString() + "\n");
                    sb.Append("SdkDocumento.aFecha -> " + tDocumento.aFecha + "\n");
                    sb.Append("SdkDocumento.aCodigoCteProv -> " + tDocumento.aCodigoCteProv + "\n");
                    sb.Append("SdkDocumento.aSistemaOrigen -> " + tDocumento.aSistemaOrigen.ToString() + "\n");
                    sb.Append("SdkDocumento.aNumMoneda -> " + tDocumento.aNumMoneda.ToString() + "\n");
                    sb.Append("SdkDocumento.aTipoCambio -> " + tDocumento.aTipoCambio.ToString() + "\n");
                    EventLog.WriteEntry("Aplicación 'Tienda Modelo' Facturación.", sb.ToString(), EventLogEntryType.Information);
                    return "004 - Error en el alta del documento - " + errorSDK(SdkResultado);
                }

                ComercialSdk.fEditarDocumento();
                SdkResultado = ComercialSdk.fSetDatoDocumento("CMETODOPAG", documento.formaPago);
                SdkResultado = ComercialSdk.fSetDatoDocumento("COBSERVACIONES", documento.observaciones);
                // Any payment method other than "PUE" or "PPD" leaves CCANTPARCI unset.
                if (documento.metodoPago == "PUE")
                {
                    SdkResultado = ComercialSdk.fSetDatoDocumento("CCANTPARCI", "1");
                }
                if (documento.metodoPago == "PPD")
                {
                    SdkResultado = ComercialSdk.fSetDatoDocumento("CCANTPARCI", "2");
                }

                // For generic RFCs the name is set on this document only. The client record in the
                // company keeps its own razón social.
                if (Common.Utils.Listas.rfcGenericos().Contains(documento.datosFiscales.rfc))
                {
                    //opener no aplica cuando se guarda por lotes o por minutos programados
                    if (documento.razonSocialGenerica != null && documento.razonSocialGenerica.Trim().Length > 0)
                    {
                        SdkResultado = ComercialSdk.fSetDatoDocumento("CRAZONSOCIAL", documento.razonSocialGenerica);
                        SdkResultado = ComercialSdk.fSetDatoDocumento("CDESTINATARIO", documento.razonSocialGenerica);
                    }

                }

                cambiarTextoEstatus("Guardando documento", Color.MediumSeaGreen);
                SdkResultado = ComercialSdk.fGuardaDocumento();
                if (SdkResultado != 0)
                {
                    return "004.2 - Error al guardar el documento - " + errorSDK(SdkResultado);
                }



                #endregion
            }



            // The search is repeated so the current document is the one just saved, or the
            // existing one, before CIDDOCUMENTO is read.
            SdkResultado = ComercialSdk.fBuscarDocumento(configuracion.codigoConcepto, serie, apFolio.ToString());
            if (SdkResultado != 0)
            {
                return "005 - Error al buscar el Documento  - " + errorSDK(SdkResultado);
            }

            SdkResultado = ComercialSdk.fLeeDatoDocumento("CIDDOCUMENTO", iddoc, 255);
            if (SdkResultado != 0)
            {
                return "006 - Error al obtener el ID del documento - " + errorSDK(SdkResultado);
            }

            // int.Parse throws on an empty or non-numeric id, and the exception ends in
            // GenerarDocumento's catch.
            documento.idDocumento = int.Parse(iddoc.ToString());
            documento = cFDIComprobanteModelo.actualizarDocumentoContpaqi(documento);

            if (documento == null)
            {
                return "007 - Error al actualizar el id del documento";
            }

            #region Productos
            cambiarTextoEstatus("Procesar productos", Color.MediumSeaGreen);
            int numProductos = documento.productos.Count();
            int actualProducto = 0;

            foreach (var producto in documento.productos)
            {
                cambiarTextoEstatus($"Procesando producto [{++actualProducto} de {numProductos}] - [{producto.codigoInterno} - {producto.descripcion}]", Color.MediumSeaGreen);
                tMovimiento.aCodProdSer = producto.codigoInterno;
                // Every line goes to warehouse code "1".
                tMovimiento.aCodAlmacen = almacenDefault;
                tMovimiento.aUnidades = producto.cantidadVenta;
                tMovimiento.aPrecio = producto.precioVenta;
                // The same document id is passed for every line. lproducto receives each new
                // movement's id and is reused on the next line.
                SdkResultado = ComercialSdk.fAltaMovimiento(Convert.ToInt32(iddoc.ToString()), ref lproducto, ref tMovimiento);

                if (SdkResultado != 0)
                {
                    return "008 - [PROD " + producto.codigoInterno + "] - " + errorSDK(SdkResultado);
                }
            }
            #endregion

            //CERTIFICAR CUADROS DE TOTAL DEL DOCUMENTO
            double apTotalCompara = 0;

            cambiarTextoEstatus("Validando totales", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fLeeDatoDocumento("CTOTAL", total, 255);
            if (SdkResultado != 0)
            {
                return "006 - Error al obtener el monto del documento - " + errorSDK(SdkResultado);
            }
            // The parse uses the current culture, so CTOTAL must come in the number format of this
            // machine's culture.
            if (!Double.TryParse(total.ToString().Trim(), out apTotalCompara))
            {
                return "007.2 - Monto de la FACTURA no válido:" + total.ToString().Trim();
            }

            // Both totals are rounded to two decimals before comparing, so differences below a
            // cent pass. For example, a system amount of 1160.00 and a CTOTAL of "1160.004" both
            // become 1160.00. When they differ the document is not emitted.
            if (Math.Round(documento.monto, 2) != Math.Round(apTotalCompara, 2))
            {
                return "007.4 - Montos distintos SISTEMA:" + Math.Round(documento.monto, 2).ToString("N2") + ", FACTURA:" + Math.Round(apTotalCompara, 2).ToString("N2");

            }

            //VALIDACION EXTRA DE TOTALES
            Common.Objetos.ValidacionFacturaMontosDTO resultado = reporteSqlModelo.validacionTotales(documento.serie, documento.folio.ToString());

            if (resultado == null)
            {
                return "007.6 - No se pudo obtener información de los montos.";
            }

            // This is a second check against the company data: the number of lines stored for this
            // series and folio must equal the number of products sent.
            if (resultado.cuantosProductos != documento.productos.Count())
            {
                return string.Format("007.8 - Número de productos distinto Contpaq:{0}, Sistema:{1}.", resultado.cuantosProductos, documento.productos.Count());
            }




            cambiarTextoEstatus("Emitiendo el documento", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fEmitirDocumento(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(documento.folio), configuracion.passwordEmisor, "");

            if (SdkResultado != 0)
            {
                return "009 - Error al emitir el documento - " + errorSDK(SdkResultado);
            }

            // From here on the document counts as stamped. When the stored record later reports it
            // stamped, GenerarDocumento refuses it at the stamped check, and GenerarFormatos is
            // the path that can still write its files.
            documento.timbrado = true;
            documento = cFDIComprobanteModelo.actualizarTimbradoDocumentoContpaqi(documento);

            if (documento == null)
            {
                return "010 - Error al actualizar documento como timbrado";
            }

            cambiarTextoEstatus("Generando archivo PDF", Color.MediumSeaGreen);
            // Both delivery calls use the same route. Argument 0 and then 1 select the two
            // formats, in the same order as generacionFormatos.
            SdkResultado = ComercialSdk.fEntregEnDiscoXML(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(documento.folio), 0, configuracion.SdkRutaReporte);

            if (SdkResultado != 0)
            {
                return "011 - Error al generar el XML - " + errorSDK(SdkResultado);
            }

            cambiarTextoEstatus("Generando archivo XML", Color.MediumSeaGreen);
            SdkResultado = ComercialSdk.fEntregEnDiscoXML(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(documento.folio), 1, configuracion.SdkRutaReporte);

            if (SdkResultado != 0)
            {
                return "012 - Error al generar el PDF - " + errorSDK(SdkResultado);
            }

            // The document is marked only after both files were written, so GenerarFormatos
            // without esRegenerar refuses documents that reached this point.
            documento.documentosGenerados = true;
            documento = cFDIComprobanteModelo.actualizarGeneracionDocumentosContpaqi(documento);

            if (documento == null)
            {
                return "013 - Error al actualizar como documentos generados";
            }

            return "";
        }

        string TimbrarDocumento(Common.Contpaqi.Documento documento)
        {
            SdkResultado = ComercialSdk.fEmitirDocumento(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(documento.folio), configuracion.passwordEmisor, "");

            if (SdkResultado != 0)
            {
                return errorSDK(SdkResultado);
            }

            return "";
        }


        /// <summary>
        /// Needs a document that is already stamped. The suffixes 0031-A and 0031-C mark failures
        /// opening and closing the session.
        /// </summary>
        public Respuesta GenerarFormatos(Common.Contpaqi.Documento documento, bool esRegenerar)
        {

            inicializar();
            Respuesta respuesta = new Respuesta();
            try
            {
                //OBTENER EL FOLIO Y EL CONCEPTO
                documento = obtenerSerieFolio(documento);

                if (documento == null)
                {
                    respuesta.Mensage = "No se pudo obtener la información del comprobante";
                    return respuesta;
                }

                if (!documento.timbrado)
                {

                    respuesta.Mensage = "El elemento no encuentra timbrado, no es posible continuar.";
                    return respuesta;
                }

                // Stamped documents whose files were already written are refused unless
                // esRegenerar is true.
                if (documento.documentosGenerados && !esRegenerar)
                {
                    respuesta.Mensage = "El elemento ya tiene los formatos generados, no es posible continuar.";
                    return respuesta;
                }

                string mensaje = iniciarProceso();

                if (mensaje.Trim().Length > 0)
                {
                    terminarProceso();

                    respuesta.Mensage = mensaje + " 0031-A";

                    return respuesta;
                }

                mensaje = generacionFormatos(documento);
                respuesta.Data = documento;
                if (mensaje.Trim().Length > 0)
                {

                    respuesta.Mensage = mensaje;
                    terminarProceso();
                    return respuesta;
                }

                mensaje = terminarProceso();

                if (mensaje.Trim().Length > 0)
                {
                    respuesta.Mensage = mensaje + " 0031-C";
                    return respuesta;
                }

                respuesta.Exito = 1;
                respuesta.Mensage = "Formatos generados correctamente";

            }
            catch (Exception ex)
            {
                respuesta.Mensage += " " + ex.Message + " - " + ex.InnerException + "\n Ruta SDK: " + configuracion?.SdkRutaEjecutables + "\n Error " + ex.StackTrace;
            }
            finally
            {
                desbloqueaDocumento();
                SetCurrentDirectory(LibPath);
            }
            respuesta.Data = documento;
            return respuesta;

        }

        string generacionFormatos(Common.Contpaqi.Documento documento)
        {


            string serie = configuracion.serie;
            double apFolio = Convert.ToDouble(documento.folio);

            SdkResultado = ComercialSdk.fBuscarDocumento(configuracion.codigoConcepto, serie, apFolio.ToString());

            // Only "not found" stops here. Other search results go on to the delivery calls.
            if (SdkResultado == 3)
            {
                return "030 - Error al buscar el documento - " + errorSDK(SdkResultado);
            }

            SdkResultado = ComercialSdk.fEntregEnDiscoXML(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(documento.folio), 0, configuracion.SdkRutaReporte);

            if (SdkResultado != 0)
            {
                return "031 - Error al generar el XML - " + errorSDK(SdkResultado);
            }

            SdkResultado = ComercialSdk.fEntregEnDiscoXML(configuracion.codigoConcepto, configuracion.serie, Convert.ToDouble(documento.folio), 1, configuracion.SdkRutaReporte);

            if (SdkResultado != 0)
            {
                return "032 - Error al generar el PDF - " + errorSDK(SdkResultado);
            }

            documento.documentosGenerados = true;
            documento = cFDIComprobanteModelo.actualizarGeneracionDocumentosContpaqi(documento);

            if (documento == null)
            {
                return "033 - Error al actualizar como documentos generados";
            }

            return "";
        }
        ///---------------------------------------------------------------------------------------------------------------///
        ///----------------------------------------FIN GENERAR FACTURA------------------------------------------------///
        ///--------------------------------------------------------------------------------------------------------------///


        //-----------------------------------------------------------------
        //METODOS MANUALES
        //-----------------------------------------------------------------
        public string abrirSDK(Common.Contpaqi.ConfiguracionContpaqi configuracion)
        {
            sdkAbierto = false;
            SetCurrentDirectory(configuracion.SdkRutaEjecutables);

            ComercialSdk.fInicioSesionSDK(configuracion.SdkUsuario, configuracion.SdkClave);
            SdkResultado = ComercialSdk.fSetNombrePAQ(configuracion.SdkSistema);

            if (SdkResultado != 0)
            {
                SetCurrentDirectory(LibPath);
                return "Error al abrir el SDK " + errorSDK(SdkResultado);
            }


            sdkAbierto = true;
            return "";
        }

        /// <summary>
        /// Restores LibPath and waits 2 seconds after ending the SDK. If a call throws first, the
        /// directory is not restored and the flag stays set.
        /// </summary>
        public string cerrarSDK()
        {
            try
            {
                ComercialSdk.fDesbloqueaDocumento();
                ComercialSdk.fTerminaSDK();

                System.Threading.Thread.Sleep(2000);
                sdkAbierto = false;
                SetCurrentDirectory(LibPath);

            }
            catch
            {
                return " - [Error al cerrar el SDK]";
            }

            return "";
        }
        public string abrirEmpresa(Common.Contpaqi.ConfiguracionContpaqi configuracion)
        {
            return abrirEmpresa(configuracion.SdkRutaEmpresa);
        }


        public string cerrarEmpresa()
        {
            try
            {
                ComercialSdk.fCierraEmpresa();
                empresaAbierta = false;
            }
            catch
            {
                return "Error al cerrar la Empresa";
            }

            return "";
        }

        /// <summary>
        /// The first result is checked against the no-information flag, and enumeration goes on
        /// while fPosSiguienteEmpresa returns KeroSinError. The buffers are reused, so each entry
        /// copies their text through ToString.
        /// </summary>
        public List<Common.Catalogs.CatalogoEmpresasContpaq> listarEmpresas()
        {
            List<Common.Catalogs.CatalogoEmpresasContpaq> lista = new List<Common.Catalogs.CatalogoEmpresasContpaq>();

            StringBuilder sNombreBD = new StringBuilder(255);  //nombre de la empresa 
            StringBuilder sRutaArchivo = new StringBuilder(255); // ruta completa del archivo

            int iIdEmpresa = 0;

            SdkResultado = ComercialSdk.fPosPrimerEmpresa(ref iIdEmpresa, sNombreBD, sRutaArchivo);

            do
            {
                if (SdkResultado == (int)Common.Contpaqi.BanderasContpaqi.KeroErrorNoExisteInformacion)
                {
                    break;
                }
                lista.Add(new Common.Catalogs.CatalogoEmpresasContpaq()
                {
                    idEmpresa = iIdEmpresa,
                    empresa = sNombreBD.ToString(),
                    ruta = sRutaArchivo.ToString(),


                });

                SdkResultado = ComercialSdk.fPosSiguienteEmpresa(ref iIdEmpresa, sNombreBD, sRutaArchivo);


            } while (SdkResultado == (int)Common.Contpaqi.BanderasContpaqi.KeroSinError);

            return lista;
        }

        /// <summary>
        /// Keeps only concepts whose CIDDOCUMENTODE is "4". The first record is read before the
        /// loop. The loop stops when moving to the next record fails or when the name read back is
        /// empty.
        /// </summary>
        public List<Common.Catalogs.CatalogoConceptosContpaq> listaConceptos()
        {
            List<Common.Catalogs.CatalogoConceptosContpaq> lista = new List<Common.Catalogs.CatalogoConceptosContpaq>();


            StringBuilder iddocumentode = new StringBuilder(255);
            StringBuilder codigoconcepto = new StringBuilder(255);
            StringBuilder nombreconcepto = new StringBuilder(255);
            String iddocumentodeComparar = "4";
            SdkResultado = ComercialSdk.fPosPrimerConceptoDocto();
            SdkResultado = ComercialSdk.fLeeDatoConceptoDocto("CIDDOCUMENTODE", iddocumentode, 255);
            SdkResultado = ComercialSdk.fLeeDatoConceptoDocto("CCODIGOCONCEPTO", codigoconcepto, 255);
            SdkResultado = ComercialSdk.fLeeDatoConceptoDocto("CNOMBRECONCEPTO", nombreconcepto, 255);

            if (iddocumentode.ToString() == iddocumentodeComparar)
            {
                lista.Add(new Common.Catalogs.CatalogoConceptosContpaq()
                {
                    codigoConcepto = codigoconcepto.ToString(),
                    descripcionConcepto = nombreconcepto.ToString()

                });
            }

            do
            {
                SdkResultado = ComercialSdk.fPosSiguienteConceptoDocto();
                if (SdkResultado != 0)
                    break;
                SdkResultado = ComercialSdk.fLeeDatoConceptoDocto("CIDDOCUMENTODE", iddocumentode, 255);
                SdkResultado = ComercialSdk.fLeeDatoConceptoDocto("CCODIGOCONCEPTO", codigoconcepto, 255);
                SdkResultado = ComercialSdk.fLeeDatoConceptoDocto("CNOMBRECONCEPTO", nombreconcepto, 255);

                if (iddocumentode.ToString() == iddocumentodeComparar)
                {
                    lista.Add(new Common.Catalogs.CatalogoConceptosContpaq()
                    {
                        codigoConcepto = codigoconcepto.ToString(),
                        descripcionConcepto = nombreconcepto.ToString()

                    });
                }



            } while (nombreconcepto.ToString() != "");

            return lista;
        }

        public string abrirEmpresa(string rutaEmpresa)
        {
            empresaAbierta = false;
            SdkResultado = ComercialSdk.fAbreEmpresa(rutaEmpresa);
            if (SdkResultado != 0)
            {
                return $@"Error al abrir la Empresa codigo: '{SdkResultado}' " + errorSDK(SdkResultado);
            }
                

            empresaAbierta = true;
            return "";
        }

        /// <summary>
        /// Returns false at the first failure without closing what was already opened. The caller
        /// pairs it with cerrarSdkEmpresa.
        /// </summary>
        public bool abrirSdkEmpresa(Common.Contpaqi.ConfiguracionContpaqi configuracion)
        {
            string mensaje = "";

            mensaje = abrirSDK(configuracion);

            if (mensaje.Trim().Length > 0)
            {
                return false;
            }

            mensaje = abrirEmpresa(configuracion);

            if (mensaje.Trim().Length > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// If closing the company fails, the SDK is not ended.
        /// </summary>
        public bool cerrarSdkEmpresa()
        {
            string mensaje = "";

            mensaje = cerrarEmpresa();

            if (mensaje.Trim().Length > 0)
            {
                return false;
            }

            mensaje = cerrarSDK();

            if (mensaje.Trim().Length > 0)
            {
                return false;
            }

            return true;
        }
        //sirve en ambos usos
        public void actualizarMensajeDocumentoContpaqi(Common.Contpaqi.Documento documento)
        {
            cFDIComprobanteModelo.actualizarMensajeDocumentoContpaqi(documento);
        }

        /// <summary>
        /// Guarda la sección de la factura para poder ser consultada en consultas posteriores
        /// </summary>
        /// <param name="seccionFactura"></param>
        /// <returns></returns>
        public Common.Entities.SeccionFactura guardarSeccionFactura(Common.Entities.SeccionFactura seccionFactura)
        {
            return cFDIComprobanteModelo.guardarSeccionFactura(seccionFactura);
        }

        public Respuesta CancelarDocumento(Common.Contpaqi.Documento documento)
        {
            SdkResultado = ComercialSdk.fCancelaDocumento();
            return new Respuesta();
        }

        public void modificarControl(bool habilitar)
        {

        }

        /// <summary>
        /// Does nothing without an opener, so the service also runs with no status display
        /// attached.
        /// </summary>
        public void cambiarTextoEstatus(string texto, Color colorFondo)
        {
            if (opener != null)
            {
                opener.cambiarTextoEstatus(texto, colorFondo);
            }
            
        }

        public void validacionErrorEstadoInvalido(bool cambiar)
        {
            
        }
    }
}
