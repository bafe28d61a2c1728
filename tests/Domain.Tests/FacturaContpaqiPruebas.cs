/*
 * Runs end-to-end invoicing through FacturaModelo and the CONTPAQi SDK, then checks the results in
 * the company database, which is reached through CONEXION_CONTPAQI or a default local string. The
 * class implements IOpenerFacturas and passes itself to FacturaModelo, so every status text the
 * model reports is collected in estatus and can be asserted. xUnit creates a new instance for each
 * test, and each instance draws its own unico, which goes into the branch id, series, product
 * codes and RFC, so tests do not share data. configuracion() must run before a model is used,
 * because it saves the CONTPAQi settings that FacturaModelo is expected to load by system "POS"
 * and branch.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Common.Contpaqi;
using Common.Contracts;
using Common.Entities;
using Common.FacturacionCommon;
using Common.Objetos;
using Common.ValueObjects;
using Dapper;
using Domain.Models;
using MySqlConnector;
using Xunit;

namespace Domain.Tests
{
    public class FacturaContpaqiPruebas : IOpenerFacturas
    {
        /// <summary>
        /// Collects every status text in the order it was reported. The background color is not
        /// kept.
        /// </summary>
        readonly List<string> estatus = new List<string>();
        /// <summary>
        /// Always at least seven digits, so long.Parse gives a valid branch id and Substring(0, 6)
        /// in the RFC cannot fail.
        /// </summary>
        readonly string unico = new Random(Guid.NewGuid().GetHashCode()).Next(1000000, int.MaxValue).ToString();

        public void cambiarTextoEstatus(string texto, Color colorFondo)
        {
            estatus.Add(texto);
        }

        /// <summary>
        /// Creates a new temporary folder with a unique name and returns its full path. The tests
        /// never delete these folders.
        /// </summary>
        static string carpeta()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "contpaqi_" + Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>
        /// Executables, company data and reports each get their own fresh folder. The series "M" +
        /// unico keeps folios separate for each test.
        /// </summary>
        ConfiguracionContpaqi configuracion()
        {
            var configuracion = new ConfiguracionContpaqi
            {
                sistemaOrigen = "POS", maquina = Environment.MachineName, idSucursal = long.Parse(unico), SdkRutaEjecutables = carpeta(), SdkUsuario = "SUPERVISOR",
                SdkSistema = "CONTPAQ I COMERCIAL", SdkRutaEmpresa = carpeta(), SdkRutaReporte = carpeta(), serie = "M" + unico, codigoConcepto = "4", passwordEmisor = "12345678a"
            };
            new CFDIComprobanteModelo().guardarConfiguracionContpaq(configuracion);
            return configuracion;
        }

        FacturaModelo modelo()
        {
            return new FacturaModelo("POS", long.Parse(unico), this);
        }

        /// <summary>
        /// The product code is the given letter plus unico, for example "A4821734". The unit is H87
        /// and the fiscal code is 01010101.
        /// </summary>
        Producto producto(string codigo, double cantidad, double precio)
        {
            return new Producto { codigoInterno = codigo + unico, descripcion = "Producto " + codigo, unidad = new CfdiUnidad { unidad = "H87" }, codigoFiscal = "01010101", cantidadVenta = cantidad, precioVenta = precio };
        }

        /// <summary>
        /// The RFC has 12 characters, for example "MEX482173AB1" for unico 4821734. Registering the
        /// data first lets documents and clients refer to it.
        /// </summary>
        DatosFiscales datosFiscales()
        {
            var datos = new DatosFiscales
            {
                rfc = "MEX" + unico.Substring(0, 6) + "AB1", nombreRazonSocial = "Cliente " + unico, regimenFiscal = "601", usoCfdi = "G03", codigoPostal = "44100", colonia = "Centro",
                pais = new Pais { descripcion = "México" }, estado = new Estado { descripcion = "Jalisco" }, ciudad = new Ciudad { descripcion = "Guadalajara" }, municipio = new Municipio { descripcion = "Guadalajara" }
            };
            new ClienteModelo().registrarDatosFiscales(datos);
            return datos;
        }

        /// <summary>
        /// monto is the sum of quantity times price; for A(2, 10) and B(1, 5.5) that is 25.5.
        /// productosValidar lists the codes to check in the company before emitting.
        /// </summary>
        Documento documento(DatosFiscales datos, params Producto[] productos)
        {
            return new Documento
            {
                datosFiscales = datos, elementoPagado = true, elemento = TipoElemento.TICKET, idElemento = long.Parse(unico), formaPago = "01", metodoPago = "PUE", regimenFiscal = "601",
                usoCfdi = "G03", productos = productos.ToList(), productosValidar = productos.Select(p => p.codigoInterno).ToList(), monto = productos.Sum(p => p.cantidadVenta * p.precioVenta)
            };
        }

        static MySqlConnection baseEmpresa()
        {
            return new MySqlConnection(Environment.GetEnvironmentVariable("CONEXION_CONTPAQI") ?? "Server=localhost;Database=contpaqi;User ID=pos;Password=pos");
        }

        /// <summary>
        /// Returns the first row of the query, or the default of T when there are no rows.
        /// </summary>
        static T empresa<T>(string sql, object parametros)
        {
            using (var db = baseEmpresa())
                return db.QueryFirstOrDefault<T>(sql, parametros);
        }

        [Fact]
        public void documentoDeDosProductosSeTimbraDejaSusArchivosYActualizaSuRegistro()
        {
            var configuracion = this.configuracion();
            var facturas = modelo();
            Producto uno = producto("A", 2, 10), dos = producto("B", 1, 5.5);
            Assert.Equal(1, facturas.GuardarProducto(uno).Exito);
            Assert.Equal(1, facturas.GuardarProducto(dos).Exito);

            var respuesta = facturas.GenerarDocumento(documento(datosFiscales(), uno, dos));

            Assert.Equal("Documento generado correctamente", respuesta.Mensage);
            Assert.Contains("Emitiendo el documento", estatus);
            var registro = new CFDIComprobanteModelo().obtenerDocumentoContpaqi(respuesta.Data);
            Assert.True(registro.timbrado && registro.documentosGenerados && registro.idDocumento > 0);
            // The report files are named after the series followed by the folio, for example
            // "M4821734" + "1" → M48217341.xml and M48217341.pdf.
            string archivo = Path.Combine(configuracion.SdkRutaReporte, configuracion.serie + registro.folio);
            // Dapper takes @idDocumento from the record's idDocumento property to read the UUID
            // stamped in the company.
            string uuid = empresa<string>("SELECT CUUID FROM admDocumentos WHERE CIDDOCUMENTO = @idDocumento", registro);
            Assert.Contains("UUID=\"" + uuid + "\"", File.ReadAllText(archivo + ".xml"));
            Assert.StartsWith("%PDF", File.ReadAllText(archivo + ".pdf"));
            var totales = new ReporteSqlModelo().validacionTotales(configuracion.serie, registro.folio);
            // The totals must match the document: 2 products and 2×10 + 1×5.5 = 25.5.
            Assert.Equal(new object[] { 2, 25.5 }, new object[] { totales.cuantosProductos, totales.total });
            var reporte = new ReporteSqlModelo().reporteFacturas(new ReporteSqlDTO { fechaInicio = DateTime.Today, fechaFin = DateTime.Today });
            Assert.Single(reporte.datos.Select("serie = '" + configuracion.serie + "' AND uuid = '" + uuid + "'"));

            File.Delete(archivo + ".pdf");
            // With the PDF deleted, the true flag regenerates it. The false flag is then refused
            // because the formats already exist.
            Assert.Equal(1, facturas.GenerarFormatos(documento(respuesta.Data.datosFiscales), true).Exito);
            Assert.True(File.Exists(archivo + ".pdf"));
            Assert.Equal("El elemento ya tiene los formatos generados, no es posible continuar.", facturas.GenerarFormatos(documento(respuesta.Data.datosFiscales), false).Mensage);
            // Generating the same element a second time is expected to return Exito 2 instead of
            // emitting again.
            Assert.Equal(2, facturas.GenerarDocumento(documento(respuesta.Data.datosFiscales, uno, dos)).Exito);
        }

        [Fact]
        public void productoQueLaEmpresaNoTieneDetieneElDocumentoYAlReintentarSeReemplaza()
        {
            configuracion();
            var facturas = modelo();
            Producto guardado = producto("A", 1, 10), faltante = producto("Z", 1, 3);
            facturas.GuardarProducto(guardado);
            var datos = datosFiscales();

            var respuesta = facturas.GenerarDocumento(documento(datos, guardado, faltante));
            // Because productosValidar is set, the missing product is caught before emitting and
            // reported by its code.
            Assert.Equal(2, respuesta.Exito);
            Assert.Equal("=>Productos no existentes.\n   =>" + faltante.codigoInterno + ".\n", respuesta.Mensage);

            var sinValidar = documento(datos, guardado, faltante);
            // Without the validation list, the document goes to the SDK and its error 008 for the
            // missing product comes back unchanged.
            sinValidar.productosValidar = null;
            Assert.Equal("008 - [PROD " + faltante.codigoInterno + "] - No existe el registro buscado", facturas.GenerarDocumento(sinValidar).Mensage);
            facturas.GuardarProducto(faltante);
            // After the product is saved, the retry succeeds and the model reports that it removes
            // the earlier document to replace it.
            Assert.Equal("Documento generado correctamente", facturas.GenerarDocumento(documento(datos, guardado, faltante)).Mensage);
            Assert.Contains("Eliminando documento para reemplazar", estatus);
        }

        [Fact]
        public void laConexionSeValidaConLaConfiguracionDeLaBase()
        {
            // A new instance has its own unico, so no settings exist yet for its branch.
            Assert.Equal("Los datos de configuración no se han cargado", modelo().ValidarConexion().Mensage);

            var configuracion = this.configuracion();
            // Each step appears as "[step --> error]", with an empty error when the step works.
            Assert.Equal("[Abrir SKD --> ] - [Abrir EMPRESA --> ] - [Cerrar Empresa EMPRESA --> ] - [Cerrar SKD --> ] - ", modelo().ValidarConexion().Mensage);
            // Pointing the company path at a subfolder that does not exist, then saving again,
            // must make opening the company fail.
            configuracion.SdkRutaEmpresa = Path.Combine(configuracion.SdkRutaEmpresa, "no_existe");
            new CFDIComprobanteModelo().guardarConfiguracionContpaq(configuracion);
            Assert.Contains("[Abrir EMPRESA --> Error al abrir la Empresa No existe la carpeta]", modelo().ValidarConexion().Mensage);
        }

        [Fact]
        public void clienteYSuDomicilioFiscalSeGuardanYSeEditanEnLaEmpresa()
        {
            configuracion();
            var facturas = modelo();
            var cliente = new Cliente { datosFiscales = datosFiscales() };
            Assert.Equal("El cliente se registró de manera correcta", facturas.GuardarCliente(cliente).Mensage);
            cliente.datosFiscales.colonia = "Americana";
            cliente.datosFiscales.usoCfdi = "G01";
            Assert.Equal(1, facturas.GuardarCliente(cliente).Exito);

            // The query groups the client's addresses. A count of 1 shows that the edit changed
            // the existing address instead of adding a second one.
            var guardado = empresa<(string usoCfdi, string colonia, long domicilios)>("SELECT c.CUSOCFDI, MAX(d.CCOLONIA), COUNT(*) FROM admClientes c"
                + " JOIN admDomicilios d ON d.CIDCATALOGO = c.CIDCLIENTEPROVEEDOR WHERE c.CCODIGOCLIENTE = @idDatosFiscales GROUP BY c.CIDCLIENTEPROVEEDOR", cliente.datosFiscales);
            Assert.Equal(("G01", "Americana", 1L), guardado);
        }

        [Fact]
        public void sdkYEmpresaSeAbrenAMano()
        {
            var configuracion = this.configuracion();
            var facturas = modelo();
            var producto = this.producto("A", 1, 1);
            facturas.GuardarProducto(producto);
            producto.descripcion = "Renombrado " + unico;
            facturas.GuardarProducto(producto);

            // Opening the SDK is expected to change the current directory to the executables
            // folder, and closing it must move away from that folder again.
            Assert.True(facturas.abrirSdkEmpresa(configuracion));
            Assert.Equal(configuracion.SdkRutaEjecutables, Directory.GetCurrentDirectory());
            Assert.Equal(producto.descripcion, facturas.buscarProducto(producto.codigoInterno));
            // An unknown product code must give an empty string, not an error.
            Assert.Equal("", facturas.buscarProducto("NO" + unico));
            using (var db = baseEmpresa())
                Assert.Equal(db.Query<string>("SELECT CRUTADATOS FROM Empresas ORDER BY CIDEMPRESA"), facturas.listarEmpresas().Select(e => e.ruta));
            Assert.Contains(facturas.listaConceptos(), c => c.codigoConcepto == "4");
            Assert.Equal("", facturas.desbloqueaDocumento());
            Assert.True(facturas.cerrarSdkEmpresa());
            Assert.NotEqual(configuracion.SdkRutaEjecutables, Directory.GetCurrentDirectory());
            // Once the SDK is closed, opening only the company must fail with code '2'.
            Assert.StartsWith("Error al abrir la Empresa codigo: '2'", facturas.abrirEmpresa(configuracion));
        }
    }
}
