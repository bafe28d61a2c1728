/*
 * Tests the CFDI catalogs, comprobantes, CONTPAQi documents, invoice codes and portal schedules on
 * the local base and on the Remota base. The static constructor points Remota at the second test
 * database unless it is already configured. unico() supplies random values that keep each test's
 * rows, series and codes apart. sql() runs raw statements in a chosen mode, and catalogo() inserts
 * SAT catalog rows. Several tests write through one mode and then check what was stored in the
 * other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Contpaqi;
using Common.Entities;
using Common.Facturacion40;
using Common.FacturacionCommon;
using Common.Objetos;
using Common.ValueObjects;
using Dapper;
using DataAccess.Repositories;
using Domain.Models;
using MySqlConnector;
using Xunit;

namespace Domain.Tests
{
    public class FacturacionPruebas
    {
        static FacturacionPruebas()
        {
            BaseDatos.preparar(TipoConexion.Remota);
        }

        static int unico()
        {
            // Seeding from a Guid hash gives an independent value on every call, from 1000000 up
            // to int.MaxValue - 1.
            return new Random(Guid.NewGuid().GetHashCode()).Next(1000000, int.MaxValue);
        }

        static void sql(TipoConexion modo, string texto, object parametros = null)
        {
            using (var db = new MySqlConnection(RepositorioBase.cadenaConexion(modo)))
                db.Execute(texto, parametros);
        }

        /// <summary>
        /// Builds an INSERT ... SET statement. The key column is "unidad" for CfdiUnidad and
        /// "clave" for every other table, and extra is appended as written. For example,
        /// catalogo("CfdiFormaPago", "F123") gives "INSERT INTO CfdiFormaPago SET descripcion =
        /// 'Prueba F123', clave = 'F123'".
        /// </summary>
        static void catalogo(string tabla, string clave, string extra = "")
        {
            sql(TipoConexion.LOCAL, string.Format("INSERT INTO {0} SET descripcion = 'Prueba {1}', {2} = '{1}'{3}", tabla, clave, tabla == "CfdiUnidad" ? "unidad" : "clave", extra));
        }

        [Fact]
        public void catalogosSatLeenSusFilasYElComboEmpiezaConSeleccione()
        {
            var modelo = new CatalogosFacturacionModelo();
            string clave = "C" + unico();
            // Picks every public method whose name starts with "catalogo" and that takes exactly
            // one argument, the combo flag. The filtered methods that take more arguments are left
            // out.
            foreach (var metodo in typeof(CatalogosFacturacionModelo).GetMethods().Where(m => m.Name.StartsWith("catalogo") && m.GetParameters().Length == 1))
            {
                // The table name comes from the element type of the generic return value, so that
                // type's name must match the table.
                catalogo(metodo.ReturnType.GetGenericArguments()[0].Name, clave);
                var lista = ((IEnumerable<object>)metodo.Invoke(modelo, new object[] { false })).Select(descripcion).ToList();
                var combo = ((IEnumerable<object>)metodo.Invoke(modelo, new object[] { true })).Select(descripcion).ToList();
                Assert.Contains("Prueba " + clave, lista);
                // The combo must be "SELECCIONE" followed by exactly the rows of the plain list,
                // in the same order.
                Assert.Equal(new[] { "SELECCIONE" }.Concat(lista), combo);
            }
        }

        static string descripcion(object entidad)
        {
            return (string)entidad.GetType().GetProperty("descripcion").GetValue(entidad);
        }

        [Fact]
        public void tasasYColoniasSeFiltranPorSusClaves()
        {
            var modelo = new CatalogosFacturacionModelo();
            // The remainders keep the tax key to at most "I" plus 5 digits and the postal code to
            // at most 7 digits.
            string impuesto = "I" + unico() % 100000, codigoPostal = (unico() % 10000000).ToString();
            catalogo("CfdiTasaCuota", "0.160000", ", factor = 'Tasa', impuesto = '" + impuesto + "'");
            catalogo("CfdiTasaCuota", "0.080000", ", factor = 'Cuota', impuesto = '" + impuesto + "'");
            catalogo("CfdiCodigoPostal", "0001", ", codigoPostal = '" + codigoPostal + "'");

            Assert.Equal("0.160000", modelo.catalogoTasaCuota(false, impuesto, "Tasa").Single().clave);
            // Only the Cuota row matches, so the count of 2 with the combo flag is the placeholder
            // plus that row.
            Assert.Equal(2, modelo.catalogoTasaCuota(true, impuesto, "Cuota").Count());
            Assert.Equal("Prueba 0001", modelo.catalogoColoniasCodigoPostal(false, codigoPostal).Single().descripcion);
        }

        /// <summary>
        /// Builds a colony marked for download, whose movement carries codigoModelo so its
        /// movements can be counted later.
        /// </summary>
        static CfdiCodigoPostal colonia(int codigoModelo, long idCodigoPostal = 0)
        {
            var colonia = new CfdiCodigoPostal { idCodigoPostal = idCodigoPostal, codigoPostal = "45000", clave = "0002", descripcion = "Centro" };
            colonia.movimientoSucursal.codigoModelo = codigoModelo;
            colonia.movimientoSucursal.modoMovimiento = ModoMovimiento.Descargar;
            return colonia;
        }

        static int movimientos(TipoConexion modo, int codigoModelo)
        {
            return new MovimientoSucursalModelo { tipoConexion = modo }.listaMovimientos(ModoMovimiento.Descargar, codigoModelo).Count();
        }

        [Fact]
        public void coloniaNuevaSeGuardaUnaVezConSuMovimientoYSuMigracionLlegaALaBaseRemota()
        {
            var modelo = new CatalogosFacturacionModelo();
            var remoto = new CatalogosFacturacionModelo { tipoConexion = TipoConexion.Remota };
            int codigoModelo = unico();
            var nueva = colonia(codigoModelo);

            // Saving the same colony a second time must return 0 and add no second movement.
            long id = modelo.guardarColoniaContpaqi(nueva);
            Assert.Equal(0, modelo.guardarColoniaContpaqi(nueva));
            Assert.Equal(1, movimientos(TipoConexion.LOCAL, codigoModelo));

            // Two identical downloads to Remota are expected to leave one colony row, but two
            // movements there.
            remoto.guardaMigradoDescargado(colonia(codigoModelo, id), TipoMovimiento.crearMigradoDescarga);
            remoto.guardaMigradoDescargado(colonia(codigoModelo, id), TipoMovimiento.crearMigradoDescarga);
            Assert.Equal("Centro", remoto.codigoPostalPorId(id).descripcion);
            Assert.Equal(2, movimientos(TipoConexion.Remota, codigoModelo));
        }

        [Fact]
        public void emisorSeGuardaSeActualizaYSeLeePorSucursal()
        {
            var emisor = new CfdiEmisor { idSucursal = unico(), rfc = "AAA010101AAA", razonSocial = "Emisor" };
            var modelo = new CFDIComprobanteModelo();

            // The random branch keeps this issuer apart. The second save must update the issuer
            // and return the same id.
            int id = modelo.guardarCfdiEmisor(emisor);
            emisor.razonSocial = "Otro";
            Assert.Equal(id, modelo.guardarCfdiEmisor(emisor));
            Assert.Equal("Otro", new CatalogosFacturacionModelo().emisorCfdi(emisor.idSucursal).razonSocial);
        }

        /// <summary>
        /// The total is the sum of the amounts, for example 100 + 16 = 116. The date is 30 years
        /// back plus idElemento % 100000 minutes; for 4821734 that adds 21734 minutes, about 15
        /// days, so each run lands on its own date.
        /// </summary>
        static Comprobante40 comprobante(string serie, long idElemento, params decimal[] importes)
        {
            var nuevo = new Comprobante40 { serie = serie, folio = 1, idEmisor = 1, idElemento = idElemento, estatus = EstatusCfdi.Procesado,
                total = importes.Sum(), fecha = DateTime.Today.AddYears(-30).AddMinutes(idElemento % 100000) };
            nuevo.conceptos.AddRange(importes.Select(i => new ComprobanteConcepto40 { descripcion = "Concepto", importe = i }));
            return nuevo;
        }

        [Fact]
        public void comprobanteSeGuardaConConceptosFolioUuidYSeLocalizaPorElemento()
        {
            var modelo = new CFDIComprobanteModelo();
            string serie = "S" + unico();
            long idRemision = unico();
            var nuevo = comprobante(serie, idRemision, 100m, 16m);

            long id = modelo.guardar(nuevo);
            Assert.Equal(2, modelo.obtenerComprobantePorId(id).conceptos.Count);
            // After folio 1 is saved in a new series, the next fiscal folio must be 2.
            Assert.Equal(2, modelo.obtenerFolioFiscal(serie, 1));
            Assert.Equal(1, modelo.actualizarUuidComprobante(id, "UUID-" + serie));
            Assert.Equal(new[] { "UUID-" + serie }, modelo.comprobanteElemento(idRemision, TipoElemento.REMISION));
            // The report form gives series and folio joined by a hyphen, for example "S4821734-1".
            Assert.Equal(new[] { serie + "-1" }, modelo.comprobanteElementoReporte(idRemision, TipoElemento.REMISION));
            Assert.Equal(serie, modelo.validarElementoExistenteTimbrado(idRemision, TipoElemento.REMISION).serie);
            Assert.Equal(id, modelo.obtenerComprobante(idRemision, EstatusCfdi.Procesado).idComprobante);
            Assert.Contains(modelo.obtenerComprobantes(new ReporteDTO { fechaInicio = nuevo.fecha.Date, fechaFin = nuevo.fecha.Date }), c => c.idComprobante == id);
            Assert.True(modelo.guardarMensaje(new CfdiMensajes { idComprobante = id, mensaje = "Timbrado" }) > 0);

            // Removing one concept and updating must leave the stored comprobante with only one
            // concept.
            nuevo.conceptos.RemoveAt(1);
            Assert.Equal(id, modelo.actualizar(nuevo));
            Assert.Single(modelo.obtenerComprobantePorId(id).conceptos);
        }

        [Fact]
        public void comprobanteCanceladoGuardaSuCancelacionYDejaDeContarParaElElemento()
        {
            var modelo = new CFDIComprobanteModelo();
            long idRemision = unico();
            var nuevo = comprobante("S" + unico(), idRemision, 50m);
            long id = modelo.guardar(nuevo);
            modelo.actualizarUuidComprobante(id, "UUID-" + id);

            Assert.True(modelo.guardarCancelacion(new CfdiComprobanteCancelacion { idComprobante = id, motivo = "02" }) > 0);
            // Once the comprobante is cancelled, it must no longer count for its remission: no
            // UUID is listed and no stamped comprobante is found.
            Assert.Equal(1, modelo.cancelarComprobante(nuevo));

            Assert.Equal("02", modelo.obtenerComprobanteCancelacion(id).motivo);
            Assert.Empty(modelo.comprobanteElemento(idRemision, TipoElemento.REMISION));
            Assert.Null(modelo.validarElementoExistenteTimbrado(idRemision, TipoElemento.REMISION));
        }

        [Fact]
        public void configuracionContpaqiSeGuardaYSeLeePorMaquinaOTipo()
        {
            var modelo = new CFDIComprobanteModelo();
            long idSucursal = unico();
            var configuracion = new ConfiguracionContpaqi { sistemaOrigen = "POS", maquina = "CAJA1", tipo = "COMERCIAL", idSucursal = idSucursal };

            int id = modelo.guardarConfiguracionContpaq(configuracion);
            configuracion.serie = "B";
            // Saving again with a new series must update the same row and return its id.
            Assert.Equal(id, modelo.guardarConfiguracionContpaq(configuracion));

            Assert.Equal("B", modelo.obtenerConfiguracionContpaqi("POS", "CAJA1", idSucursal).serie);
            Assert.Equal(id, modelo.obtenerConfiguracionContpaqi("COMERCIAL", idSucursal).idConfiguracionContpaqi);
            // A machine with no saved settings gives null.
            Assert.Null(modelo.obtenerConfiguracionContpaqi("POS", "CAJA2", idSucursal));
        }

        [Fact]
        public void documentoContpaqiTomaFolioSeTimbraYSeReporta()
        {
            var modelo = new CFDIComprobanteModelo();
            string serie = "D" + unico();
            Documento documento(long idElemento) => new Documento { serie = serie, elemento = TipoElemento.TICKET, idElemento = idElemento };
            var primero = modelo.registrarDocumentoContpaqi(documento(unico()));
            var segundo = modelo.registrarDocumentoContpaqi(documento(unico()));
            // Folios count up within a series starting at "1". Registering the first element again
            // must return its folio instead of taking a new one.
            Assert.Equal(new[] { "1", "2" }, new[] { primero.folio, segundo.folio });
            Assert.Equal("1", modelo.registrarDocumentoContpaqi(documento(primero.idElemento)).folio);

            primero.idDocumento = 77;
            primero.razonSocialGenerica = "PUBLICO";
            primero.mensaje = "Estado inválido";
            primero.timbrado = primero.documentosGenerados = true;
            modelo.actualizarDocumentoContpaqi(modelo.actualizarDatosGenericosContpaqi(primero));
            modelo.actualizarMensajeDocumentoContpaqi(primero);
            // Before the stamp is recorded through actualizarTimbradoDocumentoContpaqi, validating
            // the document gives null.
            Assert.Null(modelo.validarDocumentoContpaqi(primero));
            modelo.actualizarGeneracionDocumentosContpaqi(modelo.actualizarTimbradoDocumentoContpaqi(primero));

            var leido = modelo.validarDocumentoContpaqi(primero);
            Assert.Equal(new object[] { 77L, true, "PUBLICO" }, new object[] { leido.idDocumento, leido.documentosGenerados, modelo.obtenerDocumentoContpaqi(primero).razonSocialGenerica });
            // A document that was never registered gives null when its stamp is updated.
            Assert.Null(modelo.actualizarTimbradoDocumentoContpaqi(documento(unico())));

            var reporte = new ReporteDTO { fechaInicio = DateTime.Today, fechaFin = DateTime.Today };
            Assert.Equal(2, modelo.obtenerComprobantesContpaq(reporte).Count(c => c.serie == serie));
            Assert.Equal(2, modelo.obtenerComprobantesContpaqReporte(reporte).datos.Select("serie = '" + serie + "'").Length);

            // The error check is expected to return the saved message and to leave the document
            // marked as not stamped.
            Assert.Equal("Estado inválido", modelo.validacionErrorEstadoInvalido(true, serie, "1"));
            Assert.False(modelo.obtenerDocumentoContpaqi(primero).timbrado);
        }

        [Fact]
        public void programacionDeFacturaSeRegistraActualizaYLista()
        {
            var modelo = new CFDIComprobanteModelo();
            string codigo = "P" + unico();
            var programacion = new ProgramacionFactura { elemento = TipoElemento.VENTA, idElemento = unico(), codigoFacturacion = codigo,
                fechaProgramacion = DateTime.Today.AddYears(-20).AddMinutes(unico() % 100000) };

            modelo.registrarProgramacionFactura(programacion);
            programacion.estatus = EstatusCfdi.Procesado;
            Assert.Equal(programacion.idProgramacionFactura, modelo.actualizarProgramacionFactura(programacion));
            Assert.Equal(EstatusCfdi.Procesado, modelo.validarElementoProgramacionFactura(TipoElemento.VENTA, programacion.idElemento).estatus);
            var dia = new ReporteDTO { fechaInicio = programacion.fechaProgramacion.Date, fechaFin = programacion.fechaProgramacion.Date };
            Assert.Contains(modelo.listadoProgramacion(dia), p => p.codigoFacturacion == codigo);

            var remoto = new CFDIComprobanteModelo { tipoConexion = TipoConexion.Remota };
            remoto.registrarProgramacionFactura(programacion);
            programacion.idElementoCliente = 55;
            // The test expects this update, made through the local model, to reach only the Remota
            // copy. Remota then reads 55 and the local row stays at 0.
            Assert.Equal(1, modelo.actualizarProgramacionFacturaIdElementoCliente(programacion));
            Assert.Equal(55, remoto.buscarProgramacionCodigoFactura(codigo).idElementoCliente);
            Assert.Equal(0, modelo.buscarProgramacionCodigoFactura(codigo).idElementoCliente);
        }

        [Fact]
        public void codigoDeFacturaSeBuscaPorElementoOPorCodigo()
        {
            var modelo = new CFDIComprobanteModelo();
            long idSucursal = unico(), idTicket = unico();
            var codigo = modelo.guardarCodigoFactura(new CodigoFactura { elemento = TipoElemento.ticket, idElemento = idTicket, idSucursal = idSucursal, codigoFacturacion = "T" + idTicket });

            Assert.Equal(codigo.idCodigoFactura, modelo.buscarCodigoFactura(TipoElemento.ticket, idTicket, idSucursal).idCodigoFactura);
            Assert.Equal(idTicket, modelo.buscarCodigoFactura("T" + idTicket).idElemento);
            // A lookup with the wrong element type gives an object with id 0, while an unknown
            // code gives null.
            Assert.Equal(0, modelo.buscarCodigoFactura(TipoElemento.REMISION, idTicket, idSucursal).idCodigoFactura);
            Assert.Null(modelo.buscarCodigoFactura("X" + idTicket));
        }

        [Fact]
        public void seccionesDeFacturaLibreSeProcesanConsultanYDesligan()
        {
            var modelo = new CFDIComprobanteModelo();
            long idLibre = modelo.obtenerIdFacturaLibre(true), idRemision = unico();
            // Asking without the flag must return a larger id than the one taken with the flag.
            Assert.True(modelo.obtenerIdFacturaLibre(false) > idLibre);
            var seccion = new SeccionFactura { elemento = TipoElemento.REMISION, idElemento = idRemision, idElementoConsolidado = idLibre, folio = "1" };
            seccion.productos.Add(new ProductoSeccionFactura { codigoProducto = "P1" });
            var otra = modelo.guardarSeccionFactura(new SeccionFactura { elemento = TipoElemento.TICKET, idElemento = unico(), idElementoConsolidado = idLibre, folio = "2" });

            otra.folio = "3";
            // With false, the sections are saved. The listing is expected to show folio "2" before
            // "1", and calling again with true must update the other section to folio "3".
            modelo.procesarSecciones(new List<SeccionFactura> { seccion, otra }, false);
            Assert.Equal(new[] { "2", "1" }, modelo.consultaElementosFactura(idLibre).Select().Select(f => (string)f["folio"]));
            modelo.procesarSecciones(new List<SeccionFactura> { otra }, true);
            Assert.Equal("3", modelo.consultaElementosFactura(idLibre).Rows[0]["folio"]);
            Assert.Equal("P1", modelo.obtenerProductosOriginalesFacturaLibre(idLibre).Single().codigoProducto);

            var existencia = modelo.validarExistenciaFactura(new FacturaElementoDTO { elemento = TipoElemento.REMISION, idElemento = idRemision });
            Assert.True(existencia.existe);
            // After unlinking, the remission no longer has an invoice, and updating its section
            // data fails.
            Assert.True(modelo.desligarFacturaElemento(idRemision, TipoElemento.REMISION));
            Assert.False(modelo.validarExistenciaFactura(existencia).existe);
            Assert.False(modelo.actualizarDatosSeccionFactura(seccion));
        }

        [Fact]
        public void formaDePagoDebeExistirYEstarEntreLasDeLosElementos()
        {
            string clave = "F" + unico() % 100000;
            catalogo("CfdiFormaPago", clave);
            var modelo = new CFDIComprobanteModelo();

            // The key is accepted only if it is in the catalog and among the elements' payment
            // forms.
            Assert.True(modelo.validarFormaPago(new List<string> { "01", clave }, clave));
            Assert.False(modelo.validarFormaPago(new List<string> { "01" }, clave));
        }

        [Fact]
        public void programacionDelPortalSeBajaConSusProductosYComentarios()
        {
            long idSucursal = unico(), idPortal = unico();
            string codigo = "W" + idPortal;
            // The portal request and its product are written straight into the Remota base, with
            // status 1 and 3 units.
            sql(TipoConexion.Remota, "INSERT INTO FacturaPortal (idFacturaPortal, idSucursal, codigoFacturacion, estatus) VALUES (@idPortal, @idSucursal, @codigo, 1)",
                new { idPortal, idSucursal, codigo });
            sql(TipoConexion.Remota, "INSERT INTO ProductoContpaqi (idFacturaPortal, codigoProducto, unidades) VALUES (@idPortal, 'P1', 3)", new { idPortal });
            new CFDIComprobanteModelo().guardarCodigoFactura(new CodigoFactura { elemento = TipoElemento.WEB_VISTA, idElemento = 1, codigoFacturacion = codigo });
            var modelo = new FacturaPortalModelo();

            var lista = modelo.buscarProgramacion(idSucursal, EstatusCfdi.pendiente);
            Assert.Equal(idPortal.ToString(), lista.Single().idFacturaPortal);
            Assert.Equal(3, modelo.productosProgramacion(lista[0]).Single().unidades);

            var configuracion = new ConfiguracionContpaqi { serie = "WEB" };
            // The result of the first save is saved again. Processing the element behind the
            // WEB_VISTA code must leave the request pending.
            modelo.guardarProgramacion(modelo.guardarProgramacion(lista, configuracion), configuracion);
            Assert.Equal(EstatusCfdi.pendiente, modelo.procesarInformacionElemento(lista).Single().estatus);
            lista[0].comentarios = "Por correo";
            Assert.True(modelo.actualizarComentarios(lista[0]));

            // A local quote with one line of 2 units is what the second request points to through
            // its code "V" + idPortal.
            var remision = new Remision { accion = AccionesRemision.COTIZA, consecutivo = unico(), sucursal = new Sucursal { idSucursal = idSucursal }, cliente = new Cliente(),
                productosRemision = new List<ProductoRemision> { new ProductoRemision { idProducto = -5, codigoInterno = "P5", cantidad = 2, precio = 10 } } };
            new RemisionModelo().guardar(remision);
            new CFDIComprobanteModelo().guardarCodigoFactura(new CodigoFactura { elemento = TipoElemento.VENTA, idElemento = remision.idRemision, codigoFacturacion = "V" + idPortal });
            var venta = modelo.guardarProgramacion(new List<PortalFacturas> { new PortalFacturas { idFacturaPortal = (idPortal + 1).ToString(), idSucursal = idSucursal, codigoFacturacion = "V" + idPortal } }, configuracion);
            modelo.procesarInformacionElemento(venta);
            // Processing must leave the local request Procesado, linked to the quote's
            // consecutive, with its product quantity of 2.
            using (var db = new MySqlConnection(RepositorioBase.cadenaConexion(TipoConexion.Local)))
                Assert.Equal(EstatusCfdi.Procesado, (EstatusCfdi)db.ExecuteScalar<int>("SELECT f.estatus FROM FacturaPortal f JOIN ProductoContpaqi p USING (idFacturaPortal) "
                    + "WHERE f.idFacturaPortal = @id AND f.consecutivoElemento = @consecutivo AND p.unidades = 2", new { id = idPortal + 1, remision.consecutivo }));
        }
    }
}
