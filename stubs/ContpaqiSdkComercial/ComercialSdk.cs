// STAND-IN del SDK de CONTPAQi Comercial (la DLL de un programa de Windows que aquí no se puede tener).
// Sólo tiene los miembros que llama FacturaService y no es el SDK real: guarda en la base de datos de la empresa
// (MariaDB; ajuste CONEXION_CONTPAQI, por omisión la base contpaqi de esta máquina; tablas en Empresa.sql)
// las empresas, unidades, productos, clientes y domicilios, documentos y movimientos que crean las llamadas
// (los conceptos son el catálogo con que nace la empresa, en Empresa.sql), y contesta las búsquedas y lecturas
// fLeeDato* desde ahí. Cada función regresa 0 o un código cuyo texto da fError.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Dapper;
using MySqlConnector;

namespace ContpaqiSdkComercial
{
    public class ComercialSdk
    {
        const int sinInformacion = 1, sinSesion = 2, noExiste = 3, yaExiste = 4, campoInvalido = 5, sinTimbre = 6, sinCarpeta = 7, sinEdicion = 8, otroSistema = 9;
        const string productos = "admProductos", clientes = "admClientes", domicilios = "admDomicilios", documentos = "admDocumentos",
            unidades = "admUnidadesMedidaPeso", conceptos = "admConceptos", empresas = "Empresas";

        static readonly Dictionary<int, string> errores = new Dictionary<int, string>
        {
            { sinInformacion, "No existe más información" },
            { sinSesion, "No se ha iniciado el SDK o no hay una empresa abierta" },
            { noExiste, "No existe el registro buscado" },
            { yaExiste, "El registro ya existe" },
            { campoInvalido, "El campo no existe" },
            { sinTimbre, "El documento no está timbrado" },
            { sinCarpeta, "No existe la carpeta" },
            { sinEdicion, "El registro no está en edición" },
            { otroSistema, "El sistema no es CONTPAQ I COMERCIAL" }
        };

        static readonly Dictionary<string, string> llaves = new Dictionary<string, string>
        {
            { productos, "CIDPRODUCTO" }, { clientes, "CIDCLIENTEPROVEEDOR" }, { domicilios, "CIDDIRECCION" }, { documentos, "CIDDOCUMENTO" },
            { unidades, "CIDUNIDAD" }, { conceptos, "CIDCONCEPTODOCUMENTO" }, { empresas, "CIDEMPRESA" }
        };

        static bool sesion;
        static long empresa;
        static readonly Dictionary<string, long> actual = new Dictionary<string, long>();
        static readonly Dictionary<string, object> cambios = new Dictionary<string, object>();
        static string tablaEdicion;
        static int posicionEmpresa, posicionConcepto;

        static string cadenaConexion => Environment.GetEnvironmentVariable("CONEXION_CONTPAQI") ?? "Server=localhost;Database=contpaqi;User ID=pos;Password=pos";

        static T consulta<T>(Func<MySqlConnection, T> accion)
        {
            using (var db = new MySqlConnection(cadenaConexion))
            {
                db.Open();
                return accion(db);
            }
        }

        static long escalar(string sql, object parametros = null)
        {
            return consulta(db => db.ExecuteScalar<long?>(sql, parametros)) ?? 0;
        }

        static long idActual(string tabla)
        {
            return actual.TryGetValue(tabla, out long id) ? id : 0;
        }

        static int buscar(string tabla, string condicion, object parametros)
        {
            if (empresa == 0)
                return sinSesion;
            actual[tabla] = escalar("SELECT " + llaves[tabla] + " FROM " + tabla + " WHERE " + condicion, parametros);
            return idActual(tabla) == 0 ? noExiste : 0;
        }

        static int posicionar(string tabla, int posicion)
        {
            actual[tabla] = escalar("SELECT " + llaves[tabla] + " FROM " + tabla + " ORDER BY 1 LIMIT " + posicion + ", 1");
            return idActual(tabla) == 0 ? sinInformacion : 0;
        }

        static int alta(string tabla, object fila, ref int id)
        {
            if (empresa == 0)
                return sinSesion;
            var columnas = fila.GetType().GetProperties().Select(p => p.Name).ToList();
            actual[tabla] = consulta(db => db.ExecuteScalar<long>(string.Format("INSERT INTO {0} ({1}) VALUES ({2}); SELECT LAST_INSERT_ID();",
                tabla, string.Join(", ", columnas), string.Join(", ", columnas.Select(c => "@" + c))), fila));
            id = (int)actual[tabla];
            return 0;
        }

        static int edita(string tabla)
        {
            cambios.Clear();
            tablaEdicion = idActual(tabla) == 0 ? null : tabla;
            return tablaEdicion == null ? noExiste : 0;
        }

        static int setDato(string tabla, string campo, string valor)
        {
            if (tablaEdicion != tabla)
                return sinEdicion;
            cambios[campo] = valor;
            return 0;
        }

        static int guarda(string tabla)
        {
            if (tablaEdicion != tabla)
                return sinEdicion;
            var parametros = new DynamicParameters(cambios);
            parametros.Add("id", idActual(tabla));
            string asignaciones = string.Join(", ", cambios.Keys.Select(c => c + " = @" + c));
            fDesbloqueaDocumento();
            try
            {
                if (asignaciones.Length > 0)
                    consulta(db => db.Execute("UPDATE " + tabla + " SET " + asignaciones + " WHERE " + llaves[tabla] + " = @id", parametros));
            }
            catch (MySqlException)
            {
                return campoInvalido;
            }
            return 0;
        }

        static int leeDato(string tabla, string campo, StringBuilder valor)
        {
            valor.Clear();
            if (idActual(tabla) == 0)
                return noExiste;
            try
            {
                valor.Append(Convert.ToString(consulta(db => db.ExecuteScalar<object>("SELECT " + campo + " FROM " + tabla + " WHERE " + llaves[tabla] + " = @id",
                    new { id = idActual(tabla) })), CultureInfo.InvariantCulture));
            }
            catch (MySqlException)
            {
                return campoInvalido;
            }
            return 0;
        }

        /// <summary>
        /// The third argument, the message buffer length in the SDK, is ignored here, and the whole
        /// text is always written.
        /// </summary>
        public static void fError(int sdkError, StringBuilder sError, int v)
        {
            sError.Clear().Append(errores.TryGetValue(sdkError, out string texto) ? texto : "Error " + sdkError);
        }

        /// <summary>
        /// The SDK takes these as the login user and password; this stub ignores both and only
        /// clears the session flag, so a session exists here only after fSetNombrePAQ receives the
        /// Comercial system name.
        /// </summary>
        public static void fInicioSesionSDK(string sdkUsuario, string sdkClave)
        {
            sesion = false;
        }

        public static int fSetNombrePAQ(string sdkSistema)
        {
            sesion = sdkSistema == "CONTPAQ I COMERCIAL";
            return sesion ? 0 : otroSistema;
        }

        public static void fTerminaSDK()
        {
            fCierraEmpresa();
            sesion = false;
        }

        public static int fAbreEmpresa(string sdkRutaEmpresa)
        {
            if (!sesion)
                return sinSesion;
            if (!Directory.Exists(sdkRutaEmpresa))
                return sinCarpeta;
            var ruta = new { ruta = Path.GetFullPath(sdkRutaEmpresa), nombre = Path.GetFileName(Path.GetFullPath(sdkRutaEmpresa).TrimEnd('/', '\\')) };
            empresa = escalar("SELECT CIDEMPRESA FROM Empresas WHERE CRUTADATOS = @ruta", ruta);
            if (empresa == 0)
                empresa = escalar("INSERT INTO Empresas (CNOMBREEMPRESA, CRUTADATOS) VALUES (@nombre, @ruta); SELECT LAST_INSERT_ID();", ruta);
            actual.Clear();
            return 0;
        }

        public static void fCierraEmpresa()
        {
            empresa = 0;
            actual.Clear();
            fDesbloqueaDocumento();
        }

        public static int fPosPrimerEmpresa(ref int iIdEmpresa, StringBuilder sNombreBD, StringBuilder sRutaArchivo)
        {
            posicionEmpresa = -1;
            return fPosSiguienteEmpresa(ref iIdEmpresa, sNombreBD, sRutaArchivo);
        }

        public static int fPosSiguienteEmpresa(ref int iIdEmpresa, StringBuilder sNombreBD, StringBuilder sRutaArchivo)
        {
            int resultado = posicionar(empresas, ++posicionEmpresa);
            iIdEmpresa = (int)idActual(empresas);
            leeDato(empresas, "CNOMBREEMPRESA", sNombreBD);
            leeDato(empresas, "CRUTADATOS", sRutaArchivo);
            return resultado;
        }

        public static int fPosPrimerConceptoDocto()
        {
            posicionConcepto = 0;
            return posicionar(conceptos, posicionConcepto);
        }

        public static int fPosSiguienteConceptoDocto()
        {
            return posicionar(conceptos, ++posicionConcepto);
        }

        /// <summary>
        /// The last argument, the buffer length in the SDK, is ignored by this and every other
        /// fLeeDato function here.
        /// </summary>
        public static int fLeeDatoConceptoDocto(string v1, StringBuilder iddocumentode, int v2)
        {
            return leeDato(conceptos, v1, iddocumentode);
        }

        public static int fBuscaUnidad(string unidad)
        {
            return buscar(unidades, "CNOMBREUNIDAD = @unidad", new { unidad });
        }

        public static int fLeeDatoUnidad(string v1, StringBuilder apUnidad, int v2)
        {
            return leeDato(unidades, v1, apUnidad);
        }

        public static int fBuscaProducto(string codigoPadre)
        {
            return buscar(productos, "CCODIGOPRODUCTO = @codigoPadre", new { codigoPadre });
        }

        /// <summary>
        /// Returns nothing here, so a failed read only shows as an empty buffer, whereas the SDK
        /// function returns an error code.
        /// </summary>
        public static void fLeeDatoProducto(string v1, StringBuilder apNombreProducto, int v2)
        {
            leeDato(productos, v1, apNombreProducto);
        }

        public static int fAltaProducto(ref int lproducto2, ref tProducto tproducto2)
        {
            if (fBuscaProducto(tproducto2.cCodigoProducto) != noExiste)
                return empresa == 0 ? sinSesion : yaExiste;
            int idUnidad = 0;
            if (fBuscaUnidad(tproducto2.cCodigoUnidadBase) != 0)
                alta(unidades, new { CNOMBREUNIDAD = tproducto2.cCodigoUnidadBase }, ref idUnidad);
            return alta(productos, new
            {
                CCODIGOPRODUCTO = tproducto2.cCodigoProducto,
                CNOMBREPRODUCTO = tproducto2.cNombreProducto,
                CIDUNIDADBASE = idActual(unidades),
                CCONTROLEXISTENCIA = tproducto2.cControlExistencia,
                CTIPOPRODUCTO = tproducto2.cTipoProducto,
                CFECHAALTAPRODUCTO = DateTime.ParseExact(tproducto2.cFechaAltaProducto, "MM/dd/yyyy", CultureInfo.InvariantCulture)
            }, ref lproducto2);
        }

        public static int fEditaProducto()
        {
            return edita(productos);
        }

        public static int fSetDatoProducto(string v, string nombreProducto)
        {
            return setDato(productos, v, nombreProducto);
        }

        public static int fGuardaProducto()
        {
            return guarda(productos);
        }

        public static int fBuscaCteProv(string cCodigoCliente)
        {
            return buscar(clientes, "CCODIGOCLIENTE = @cCodigoCliente", new { cCodigoCliente });
        }

        public static int fAltaCteProv(ref int lCteProv, ref tCteProv tCteProv)
        {
            if (fBuscaCteProv(tCteProv.cCodigoCliente) != noExiste)
                return empresa == 0 ? sinSesion : yaExiste;
            return alta(clientes, new { CCODIGOCLIENTE = tCteProv.cCodigoCliente, CRAZONSOCIAL = tCteProv.cRazonSocial, CRFC = tCteProv.cRFC, CTIPOCLIENTE = tCteProv.cTipoCliente },
                ref lCteProv);
        }

        public static int fEditaCteProv()
        {
            return edita(clientes);
        }

        public static int fSetDatoCteProv(string v, string razonSocial)
        {
            return setDato(clientes, v, razonSocial);
        }

        public static int fGuardaCteProv()
        {
            return guarda(clientes);
        }

        /// <summary>
        /// Se posiciona en el domicilio número <paramref name="v"/> (0 el primero, el fiscal) del cliente.
        /// </summary>
        public static int fBuscaDireccionCteProv(string value, int v)
        {
            return buscar(domicilios, "CIDCATALOGO = (SELECT CIDCLIENTEPROVEEDOR FROM admClientes WHERE CCODIGOCLIENTE = @value) ORDER BY CIDDIRECCION LIMIT " + v + ", 1",
                new { value });
        }

        public static int fAltaDireccion(ref int lDireccion, ref tDireccion tDireccion)
        {
            int resultado = fBuscaCteProv(tDireccion.cCodCteProv);
            if (resultado != 0)
                return resultado;
            var t = tDireccion;
            return alta(domicilios, new
            {
                CIDCATALOGO = idActual(clientes), CTIPOCATALOGO = t.cTipoCatalogo, CTIPODIRECCION = t.cTipoDireccion, CPAIS = t.cPais, CCODIGOPOSTAL = t.cCodigoPostal,
                CESTADO = t.cEstado, CCIUDAD = t.cCiudad, CCOLONIA = t.cColonia, CNOMBRECALLE = t.cNombreCalle, CNUMEROEXTERIOR = t.cNumeroExterior,
                CNUMEROINTERIOR = t.cNumeroInterior, CEMAIL = t.cEmail
            }, ref lDireccion);
        }

        public static int fEditaDireccion()
        {
            return edita(domicilios);
        }

        public static void fSetDatoDireccion(string v, string descripcion)
        {
            setDato(domicilios, v, descripcion);
        }

        public static int fGuardaDireccion()
        {
            return guarda(domicilios);
        }

        public static int fBuscarDocumento(string codigoConcepto, string serie, string v)
        {
            return buscar(documentos, "CIDCONCEPTODOCUMENTO = (SELECT CIDCONCEPTODOCUMENTO FROM admConceptos WHERE CCODIGOCONCEPTO = @codigoConcepto)"
                + " AND CSERIEDOCUMENTO = @serie AND CFOLIO = @folio", new { codigoConcepto, serie, folio = double.Parse(v, CultureInfo.InvariantCulture) });
        }

        public static int fAltaDocumento(ref int lmovto, ref tDocumento tDocumento)
        {
            var t = tDocumento;
            if (fBuscarDocumento(t.aCodConcepto, t.aSerie, t.aFolio.ToString(CultureInfo.InvariantCulture)) != noExiste)
                return empresa == 0 ? sinSesion : yaExiste;
            long idConcepto = escalar("SELECT CIDCONCEPTODOCUMENTO FROM admConceptos WHERE CCODIGOCONCEPTO = @aCodConcepto", new { t.aCodConcepto });
            int resultado = idConcepto == 0 ? noExiste : fBuscaCteProv(t.aCodigoCteProv);
            if (resultado != 0)
                return resultado;
            return alta(documentos, new
            {
                CIDCONCEPTODOCUMENTO = idConcepto,
                CSERIEDOCUMENTO = t.aSerie, CFOLIO = t.aFolio, CFECHA = DateTime.ParseExact(t.aFecha, "MM/dd/yyyy", CultureInfo.InvariantCulture),
                CIDCLIENTEPROVEEDOR = idActual(clientes), CSISTORIG = t.aSistemaOrigen, CIDMONEDA = t.aNumMoneda, CTIPOCAMBIO = t.aTipoCambio,
                CRAZONSOCIAL = consulta(db => db.ExecuteScalar<string>("SELECT CRAZONSOCIAL FROM admClientes WHERE CIDCLIENTEPROVEEDOR = @id", new { id = idActual(clientes) }))
            }, ref lmovto);
        }

        public static void fEditarDocumento()
        {
            edita(documentos);
        }

        public static int fSetDatoDocumento(string v, string formaPago)
        {
            return setDato(documentos, v, formaPago);
        }

        public static int fGuardaDocumento()
        {
            return guarda(documentos);
        }

        public static int fLeeDatoDocumento(string v1, StringBuilder iddoc, int v2)
        {
            return leeDato(documentos, v1, iddoc);
        }

        /// <summary>
        /// Agrega al documento un movimiento del producto y recalcula el total del documento.
        /// </summary>
        public static int fAltaMovimiento(int v, ref int lproducto, ref tMovimiento tMovimiento)
        {
            int resultado = fBuscaProducto(tMovimiento.aCodProdSer);
            if (resultado != 0)
                return resultado;
            if (escalar("SELECT CIDDOCUMENTO FROM admDocumentos WHERE CIDDOCUMENTO = @v", new { v }) == 0)
                return noExiste;
            alta("admMovimientos", new
            {
                CIDDOCUMENTO = v, CIDPRODUCTO = idActual(productos), CCODIGOALMACEN = tMovimiento.aCodAlmacen, CUNIDADES = tMovimiento.aUnidades,
                CPRECIO = tMovimiento.aPrecio, CTOTAL = tMovimiento.aUnidades * tMovimiento.aPrecio
            }, ref lproducto);
            consulta(db => db.Execute("UPDATE admDocumentos SET CTOTAL = (SELECT SUM(CTOTAL) FROM admMovimientos WHERE CIDDOCUMENTO = @v) WHERE CIDDOCUMENTO = @v", new { v }));
            return 0;
        }

        /// <summary>
        /// Timbra el documento: le asigna un UUID nuevo.
        /// </summary>
        public static int fEmitirDocumento(string codigoConcepto, string serie, double v1, string passwordEmisor, string v2)
        {
            int resultado = fBuscarDocumento(codigoConcepto, serie, v1.ToString(CultureInfo.InvariantCulture));
            return resultado != 0 ? resultado : enDocumento("UPDATE admDocumentos SET CUUID = UPPER(UUID()) WHERE CIDDOCUMENTO = @id");
        }

        /// <summary>
        /// Escribe en la carpeta el XML (formato 0) o el PDF (formato 1) del documento timbrado.
        /// </summary>
        public static int fEntregEnDiscoXML(string codigoConcepto, string serie, double v1, int v2, string sdkRutaReporte)
        {
            int resultado = fBuscarDocumento(codigoConcepto, serie, v1.ToString(CultureInfo.InvariantCulture));
            if (resultado != 0)
                return resultado;
            if (!Directory.Exists(sdkRutaReporte))
                return sinCarpeta;
            var parametros = new { id = idActual(documentos) };
            var documento = consulta(db => db.QueryFirst<(string uuid, string rfc, string razonSocial, DateTime fecha, double total)>(
                "SELECT d.CUUID, c.CRFC, d.CRAZONSOCIAL, d.CFECHA, d.CTOTAL FROM admDocumentos d JOIN admClientes c ON c.CIDCLIENTEPROVEEDOR = d.CIDCLIENTEPROVEEDOR"
                + " WHERE d.CIDDOCUMENTO = @id", parametros));
            if (documento.uuid == null)
                return sinTimbre;
            var movimientos = consulta(db => db.Query<(string codigo, string nombre, double unidades, double precio, double total)>(
                "SELECT p.CCODIGOPRODUCTO, p.CNOMBREPRODUCTO, m.CUNIDADES, m.CPRECIO, m.CTOTAL FROM admMovimientos m JOIN admProductos p ON p.CIDPRODUCTO = m.CIDPRODUCTO"
                + " WHERE m.CIDDOCUMENTO = @id ORDER BY m.CIDMOVIMIENTO", parametros).ToList());
            string archivo = Path.Combine(sdkRutaReporte, serie + v1.ToString(CultureInfo.InvariantCulture));
            XNamespace cfdi = "http://www.sat.gob.mx/cfd/4", tfd = "http://www.sat.gob.mx/TimbreFiscalDigital";
            if (v2 == 0)
                new XDocument(new XElement(cfdi + "Comprobante", new XAttribute(XNamespace.Xmlns + "cfdi", cfdi), new XAttribute("Version", "4.0"),
                    new XAttribute("Serie", serie), new XAttribute("Folio", v1), new XAttribute("Fecha", documento.fecha.ToString("yyyy-MM-dd")), new XAttribute("Total", documento.total),
                    new XElement(cfdi + "Receptor", new XAttribute("Rfc", documento.rfc), new XAttribute("Nombre", documento.razonSocial ?? "")),
                    new XElement(cfdi + "Conceptos", movimientos.Select(m => new XElement(cfdi + "Concepto", new XAttribute("NoIdentificacion", m.codigo),
                        new XAttribute("Descripcion", m.nombre ?? ""), new XAttribute("Cantidad", m.unidades), new XAttribute("ValorUnitario", m.precio), new XAttribute("Importe", m.total)))),
                    new XElement(cfdi + "Complemento", new XElement(tfd + "TimbreFiscalDigital", new XAttribute(XNamespace.Xmlns + "tfd", tfd), new XAttribute("UUID", documento.uuid)))))
                    .Save(archivo + ".xml");
            else
                File.WriteAllBytes(archivo + ".pdf", pdf(new[] { "Factura " + serie + "-" + v1, "Receptor: " + documento.rfc + " " + documento.razonSocial, "UUID: " + documento.uuid }
                    .Concat(movimientos.Select(m => m.codigo + " " + m.nombre + " " + m.unidades + " x " + m.precio + " = " + m.total)).Concat(new[] { "Total: " + documento.total })));
            return 0;
        }

        static byte[] pdf(IEnumerable<string> lineas)
        {
            string texto = "BT /F1 10 Tf 40 800 Td 14 TL" + string.Concat(lineas.Select(l => " (" + l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '")) + " ET";
            var objetos = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + texto.Length + " >>\nstream\n" + texto + "\nendstream", "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
            };
            var contenido = new StringBuilder("%PDF-1.4\n");
            var posiciones = new List<int>();
            for (int i = 0; i < objetos.Length; i++)
            {
                posiciones.Add(contenido.Length);
                contenido.Append(i + 1).Append(" 0 obj\n").Append(objetos[i]).Append("\nendobj\n");
            }
            int xref = contenido.Length;
            contenido.Append("xref\n0 " + (objetos.Length + 1) + "\n0000000000 65535 f \n");
            posiciones.ForEach(p => contenido.Append(p.ToString("D10") + " 00000 n \n"));
            contenido.Append("trailer\n<< /Size " + (objetos.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return Encoding.GetEncoding(28591).GetBytes(contenido.ToString());
        }

        static int enDocumento(string sql)
        {
            if (empresa == 0 || idActual(documentos) == 0)
                return empresa == 0 ? sinSesion : noExiste;
            consulta(db => db.Execute(sql, new { id = idActual(documentos) }));
            return 0;
        }

        public static int fCancelaDocumento()
        {
            return enDocumento("UPDATE admDocumentos SET CCANCELADO = 1 WHERE CIDDOCUMENTO = @id");
        }

        public static int fBorraDocumento()
        {
            int resultado = enDocumento("DELETE FROM admMovimientos WHERE CIDDOCUMENTO = @id; DELETE FROM admDocumentos WHERE CIDDOCUMENTO = @id");
            actual.Remove(documentos);
            return resultado;
        }

        public static void fDesbloqueaDocumento()
        {
            tablaEdicion = null;
            cambios.Clear();
        }
    }
}
