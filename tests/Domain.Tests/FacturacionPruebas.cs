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
            return new Random(Guid.NewGuid().GetHashCode()).Next(1000000, int.MaxValue);
        }

        static void sql(TipoConexion modo, string texto, object parametros = null)
        {
            using (var db = new MySqlConnection(RepositorioBase.cadenaConexion(modo)))
                db.Execute(texto, parametros);
        }

        static void catalogo(string tabla, string clave, string extra = "", object parametros = null)
        {
            var todos = new DynamicParameters(parametros);
            todos.AddDynamicParams(new { clave, descripcion = "Prueba " + clave });
            sql(TipoConexion.LOCAL, "INSERT INTO " + tabla + " SET descripcion = @descripcion, " + (tabla == "CfdiUnidad" ? "unidad" : "clave") + " = @clave" + extra, todos);
        }

        [Fact]
        public void catalogosSatLeenSusFilasYElComboEmpiezaConSeleccione()
        {
            var modelo = new CatalogosFacturacionModelo();
            string clave = "C" + unico();
            var catalogos = new Dictionary<string, Func<bool, IEnumerable<object>>>
            {
                { "CfdiTipoComprobante", c => modelo.catalogoTipoComprobante(c) }, { "CfdiFormaPago", c => modelo.catalogoFormaPago(c) },
                { "CfdiMetodoPago", c => modelo.catalogoMetodoPago(c) }, { "CfdiMoneda", c => modelo.catalogoMoneda(c) },
                { "CfdiRegimen", c => modelo.catalogoRegimenFiscal(c) }, { "CfdiUso", c => modelo.catalogoUsoCfdi(c) },
                { "CfdiMotivoCancelacion", c => modelo.catalogoMotivoCancelacion(c) }, { "CfdiExportacion", c => modelo.catalogoExportacion(c) },
                { "CfdiObjetoImpuesto", c => modelo.catalogoObjetoImpuesto(c) }, { "CfdiImpuesto", c => modelo.catalogoImpuesto(c) },
                { "CfdiTipoFactor", c => modelo.catalogoTipoFactor(c) }, { "CfdiUnidad", c => modelo.catalogoUnidad(c) }
            };
            foreach (var par in catalogos)
            {
                catalogo(par.Key, clave);
                var lista = par.Value(false).ToList();
                Assert.Contains(lista, e => (string)e.GetType().GetProperty("descripcion").GetValue(e) == "Prueba " + clave);
                var combo = par.Value(true).ToList();
                Assert.Equal(lista.Count + 1, combo.Count);
                Assert.Equal("SELECCIONE", combo[0].GetType().GetProperty("descripcion").GetValue(combo[0]));
            }
        }

        [Fact]
        public void tasasYColoniasSeFiltranPorSusClaves()
        {
            var modelo = new CatalogosFacturacionModelo();
            string impuesto = "I" + unico() % 100000, codigoPostal = (unico() % 10000000).ToString();
            catalogo("CfdiTasaCuota", "0.160000", ", impuesto = @impuesto, factor = 'Tasa'", new { impuesto });
            catalogo("CfdiTasaCuota", "0.080000", ", impuesto = @impuesto, factor = 'Cuota'", new { impuesto });
            catalogo("CfdiCodigoPostal", "0001", ", codigoPostal = @codigoPostal", new { codigoPostal });

            Assert.Equal("0.160000", modelo.catalogoTasaCuota(false, impuesto, "Tasa").Single().clave);
            Assert.Equal(2, modelo.catalogoTasaCuota(true, impuesto, "Cuota").Count());
            Assert.Equal("Prueba 0001", modelo.catalogoColoniasCodigoPostal(false, codigoPostal).Single().descripcion);
        }

        static CfdiCodigoPostal colonia(int codigoModelo)
        {
            var colonia = new CfdiCodigoPostal { codigoPostal = "45000", clave = "0002", descripcion = "Centro" };
            colonia.movimientoSucursal.codigoModelo = codigoModelo;
            colonia.movimientoSucursal.modoMovimiento = ModoMovimiento.Descargar;
            colonia.movimientoSucursal.tipoMovimiento = TipoMovimiento.crearMigradoDescarga;
            colonia.movimientoSucursal.fechaCreacion = DateTime.Now;
            return colonia;
        }

        [Fact]
        public void coloniaNuevaSeGuardaConSuMovimientoYUnaExistenteNo()
        {
            var modelo = new CatalogosFacturacionModelo();
            int codigoModelo = unico();
            var nueva = colonia(codigoModelo);

            long id = modelo.guardarColoniaContpaqi(nueva);
            Assert.True(id > 0);
            Assert.Equal("Centro", modelo.codigoPostalPorId(id).descripcion);
            Assert.Equal(id, new MovimientoSucursalModelo().listaMovimientos(ModoMovimiento.Descargar, codigoModelo).Single().idEntidad);

            Assert.Equal(0, modelo.guardarColoniaContpaqi(nueva));
        }

        [Fact]
        public void coloniaMigradaLlegaALaBaseRemotaConSuMismoId()
        {
            int codigoModelo = unico();
            long id = new CatalogosFacturacionModelo().guardarColoniaContpaqi(colonia(unico()));
            var remoto = new CatalogosFacturacionModelo { tipoConexion = TipoConexion.Remota };
            var migrada = colonia(codigoModelo);
            migrada.idCodigoPostal = id;

            remoto.guardaMigradoDescargado(migrada, TipoMovimiento.crearMigradoDescarga);
            migrada.movimientoSucursal.idMovimientoSucursal = 0;
            remoto.guardaMigradoDescargado(migrada, TipoMovimiento.crearMigradoDescarga);

            Assert.Equal("Centro", remoto.codigoPostalPorId(id).descripcion);
            var movimientos = new MovimientoSucursalModelo { tipoConexion = TipoConexion.Remota }.listaMovimientos(ModoMovimiento.Descargar, codigoModelo);
            Assert.Equal(2, movimientos.Count());
        }

        [Fact]
        public void emisorSeGuardaSeActualizaYSeLeePorSucursal()
        {
            long idSucursal = unico();
            var emisor = new CfdiEmisor { idSucursal = idSucursal, rfc = "AAA010101AAA", razonSocial = "Emisor", regimenFiscal = "601", codigoPostal = "45000" };
            var modelo = new CFDIComprobanteModelo();

            int id = modelo.guardarCfdiEmisor(emisor);
            Assert.Equal(id, emisor.idEmisor);
            emisor.razonSocial = "Emisor actualizado";
            Assert.Equal(id, modelo.guardarCfdiEmisor(emisor));

            Assert.Equal("Emisor actualizado", new CatalogosFacturacionModelo().emisorCfdi(idSucursal).razonSocial);
        }

        static Comprobante40 comprobante(string serie, long idElemento, params decimal[] importes)
        {
            var nuevo = new Comprobante40 { serie = serie, folio = 1, idEmisor = 1, tipoElemento = TipoElemento.REMISION, idElemento = idElemento,
                estatus = EstatusCfdi.Procesado, formaPago = "01", total = importes.Sum(), fecha = DateTime.Today.AddYears(-30).AddMinutes(idElemento % 100000) };
            nuevo.conceptos.AddRange(importes.Select(i => new ComprobanteConcepto40 { claveProdServ = "01010101", claveUnidad = "H87", descripcion = "Concepto", cantidad = 1, valorUnitario = i, importe = i }));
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
            Assert.Equal(2, modelo.obtenerFolioFiscal(serie, 1));
            Assert.Equal(1, modelo.actualizarUuidComprobante(id, "UUID-" + serie));
            Assert.Equal(new[] { "UUID-" + serie }, modelo.comprobanteElemento(idRemision, TipoElemento.REMISION));
            Assert.Equal(new[] { serie + "-1" }, modelo.comprobanteElementoReporte(idRemision, TipoElemento.REMISION));
            Assert.Equal(serie, modelo.validarElementoExistenteTimbrado(idRemision, TipoElemento.REMISION).serie);
            Assert.Equal(id, modelo.obtenerComprobante(idRemision, EstatusCfdi.Procesado).idComprobante);
            Assert.Null(modelo.obtenerComprobante(idRemision, EstatusCfdi.pendiente));
            Assert.Contains(modelo.obtenerComprobantes(new ReporteDTO { fechaInicio = nuevo.fecha, fechaFin = nuevo.fecha }), c => c.idComprobante == id);
            Assert.True(modelo.guardarMensaje(new CfdiMensajes { idComprobante = id, mensaje = "Timbrado", fecha = DateTime.Now }) > 0);

            nuevo.conceptos.RemoveAt(1);
            nuevo.total = 100m;
            Assert.Equal(id, modelo.actualizar(nuevo));
            var leido = modelo.obtenerComprobantePorId(id);
            Assert.Equal(100m, leido.total);
            Assert.Single(leido.conceptos);
        }

        [Fact]
        public void comprobanteCanceladoGuardaSuCancelacionYDejaDeContarParaElElemento()
        {
            var modelo = new CFDIComprobanteModelo();
            long idRemision = unico();
            var nuevo = comprobante("S" + unico(), idRemision, 50m);
            long id = modelo.guardar(nuevo);
            modelo.actualizarUuidComprobante(id, "UUID-" + id);

            Assert.True(modelo.guardarCancelacion(new CfdiComprobanteCancelacion { idComprobante = id, motivo = "02", usuario = "PRUEBA", fecha = DateTime.Now }) > 0);
            Assert.Equal(1, modelo.cancelarComprobante(nuevo));

            Assert.Equal("02", modelo.obtenerComprobanteCancelacion(id).motivo);
            Assert.Equal(EstatusCfdi.Cancelado, modelo.obtenerComprobantePorId(id).estatus);
            Assert.Empty(modelo.comprobanteElemento(idRemision, TipoElemento.REMISION));
            Assert.Null(modelo.validarElementoExistenteTimbrado(idRemision, TipoElemento.REMISION));
        }

        [Fact]
        public void configuracionContpaqiSeGuardaYSeLeePorMaquinaOTipo()
        {
            var modelo = new CFDIComprobanteModelo();
            long idSucursal = unico();
            var configuracion = new ConfiguracionContpaqi { sistemaOrigen = "POS", maquina = "CAJA1", tipo = "COMERCIAL", idSucursal = idSucursal, serie = "A", codigoConcepto = "4" };

            int id = modelo.guardarConfiguracionContpaq(configuracion);
            configuracion.serie = "B";
            Assert.Equal(id, modelo.guardarConfiguracionContpaq(configuracion));

            Assert.Equal("B", modelo.obtenerConfiguracionContpaqi("POS", "CAJA1", idSucursal).serie);
            Assert.Equal(id, modelo.obtenerConfiguracionContpaqi("COMERCIAL", idSucursal).idConfiguracionContpaqi);
            Assert.Null(modelo.obtenerConfiguracionContpaqi("POS", "CAJA2", idSucursal));
        }

        [Fact]
        public void documentoContpaqiTomaFolioSeTimbraYSeReporta()
        {
            var modelo = new CFDIComprobanteModelo();
            string serie = "D" + unico();
            Documento documento(long idElemento) => new Documento { serie = serie, codigoConcepto = "4", elemento = TipoElemento.TICKET, idElemento = idElemento, monto = 116 };
            var primero = modelo.registrarDocumentoContpaqi(documento(unico()));
            var segundo = modelo.registrarDocumentoContpaqi(documento(unico()));
            Assert.Equal(new[] { "1", "2" }, new[] { primero.folio, segundo.folio });
            Assert.Equal("1", modelo.registrarDocumentoContpaqi(documento(primero.idElemento)).folio);

            primero.idDocumento = 77;
            primero.razonSocialGenerica = "PUBLICO EN GENERAL";
            primero.mensaje = "Estado inválido";
            Assert.NotNull(modelo.actualizarDocumentoContpaqi(primero));
            modelo.actualizarDatosGenericosContpaqi(primero);
            modelo.actualizarMensajeDocumentoContpaqi(primero);
            Assert.Null(modelo.validarDocumentoContpaqi(primero));
            primero.timbrado = primero.documentosGenerados = true;
            modelo.actualizarTimbradoDocumentoContpaqi(primero);
            modelo.actualizarGeneracionDocumentosContpaqi(primero);

            var leido = modelo.validarDocumentoContpaqi(primero);
            Assert.Equal(77, leido.idDocumento);
            Assert.True(leido.documentosGenerados);
            Assert.Equal("PUBLICO EN GENERAL", modelo.obtenerDocumentoContpaqi(primero).razonSocialGenerica);
            Assert.Null(modelo.actualizarTimbradoDocumentoContpaqi(documento(unico())));

            var reporte = new ReporteDTO { fechaInicio = DateTime.Now.AddHours(-1), fechaFin = DateTime.Now.AddHours(1) };
            Assert.Equal(2, modelo.obtenerComprobantesContpaq(reporte).Count(c => c.serie == serie));
            Assert.Equal(2, modelo.obtenerComprobantesContpaqReporte(reporte).datos.Select("serie = '" + serie + "'").Length);

            Assert.Equal("Estado inválido", modelo.validacionErrorEstadoInvalido(true, serie, "1"));
            Assert.False(modelo.obtenerDocumentoContpaqi(primero).timbrado);
        }

        [Fact]
        public void programacionDeFacturaSeRegistraActualizaYLista()
        {
            var modelo = new CFDIComprobanteModelo();
            string codigo = "P" + unico();
            var programacion = new ProgramacionFactura { elemento = TipoElemento.VENTA, idElemento = unico(), codigoFacturacion = codigo, estatus = EstatusCfdi.pendiente,
                fechaProgramacion = DateTime.Today.AddYears(-20).AddMinutes(unico() % 100000) };

            Assert.True(modelo.registrarProgramacionFactura(programacion).idProgramacionFactura > 0);
            programacion.estatus = EstatusCfdi.Procesado;
            Assert.Equal(programacion.idProgramacionFactura, modelo.actualizarProgramacionFactura(programacion));
            Assert.Equal(EstatusCfdi.Procesado, modelo.validarElementoProgramacionFactura(TipoElemento.VENTA, programacion.idElemento).estatus);
            Assert.Equal(programacion.idProgramacionFactura, modelo.buscarProgramacionCodigoFactura(codigo).idProgramacionFactura);
            var reporte = new ReporteDTO { fechaInicio = programacion.fechaProgramacion, fechaFin = programacion.fechaProgramacion };
            Assert.Contains(modelo.listadoProgramacion(reporte), p => p.codigoFacturacion == codigo);

            var remoto = new CFDIComprobanteModelo { tipoConexion = TipoConexion.Remota };
            remoto.registrarProgramacionFactura(programacion);
            programacion.idElementoCliente = 55;
            Assert.Equal(1, modelo.actualizarProgramacionFacturaIdElementoCliente(programacion));
            Assert.Equal(55, remoto.buscarProgramacionCodigoFactura(codigo).idElementoCliente);
            Assert.Equal(0, modelo.buscarProgramacionCodigoFactura(codigo).idElementoCliente);
        }

        [Fact]
        public void codigoDeFacturaSeBuscaPorElementoOPorCodigo()
        {
            var modelo = new CFDIComprobanteModelo();
            long idSucursal = unico(), idTicket = unico();
            var codigo = modelo.guardarCodigoFactura(new CodigoFactura { elemento = TipoElemento.ticket, idElemento = idTicket, idSucursal = idSucursal,
                codigoFacturacion = "T" + idTicket, estatus = EstatusCfdi.pendiente });

            Assert.Equal(codigo.idCodigoFactura, modelo.buscarCodigoFactura(TipoElemento.ticket, idTicket, idSucursal).idCodigoFactura);
            Assert.Equal(idTicket, modelo.buscarCodigoFactura("T" + idTicket).idElemento);
            Assert.Equal(0, modelo.buscarCodigoFactura(TipoElemento.REMISION, idTicket, idSucursal).idCodigoFactura);
            Assert.Null(modelo.buscarCodigoFactura("X" + idTicket));
        }

        [Fact]
        public void seccionesDeFacturaLibreSeProcesanConsultanYDesligan()
        {
            var modelo = new CFDIComprobanteModelo();
            long idLibre = modelo.obtenerIdFacturaLibre(true), idRemision = unico();
            Assert.True(modelo.obtenerIdFacturaLibre(false) > idLibre);
            var seccion = new SeccionFactura { elemento = TipoElemento.REMISION, idElemento = idRemision, idElementoConsolidado = idLibre, serie = "L", folio = "1", monto = 10m };
            seccion.productos.Add(new ProductoSeccionFactura { idProducto = 1, codigoProducto = "P1", cantidad = 2, precio = 5 });
            var otra = modelo.guardarSeccionFactura(new SeccionFactura { elemento = TipoElemento.TICKET, idElemento = unico(), idElementoConsolidado = idLibre, folio = "2" });

            otra.folio = "3";
            modelo.procesarSecciones(new List<SeccionFactura> { seccion, otra }, false);
            Assert.True(seccion.idSeccionFactura > 0);
            Assert.Equal(new[] { "2", "1" }, modelo.consultaElementosFactura(idLibre).Select().Select(f => (string)f["folio"]));
            modelo.procesarSecciones(new List<SeccionFactura> { otra }, true);
            Assert.Equal("3", modelo.consultaElementosFactura(idLibre).Rows[0]["folio"]);
            Assert.Equal("P1", modelo.obtenerProductosOriginalesFacturaLibre(idLibre).Single().codigoProducto);

            var existencia = modelo.validarExistenciaFactura(new FacturaElementoDTO { elemento = TipoElemento.REMISION, idElemento = idRemision });
            Assert.True(existencia.existe);
            Assert.True(modelo.desligarFacturaElemento(idRemision, TipoElemento.REMISION));
            Assert.False(modelo.validarExistenciaFactura(existencia).existe);
            Assert.Empty(modelo.obtenerProductosOriginalesFacturaLibre(idLibre));
            Assert.False(modelo.actualizarDatosSeccionFactura(seccion));
        }

        [Fact]
        public void formaDePagoDebeExistirYEstarEntreLasDeLosElementos()
        {
            string clave = "F" + unico() % 100000;
            catalogo("CfdiFormaPago", clave);
            var modelo = new CFDIComprobanteModelo();

            Assert.True(modelo.validarFormaPago(new List<string> { "01", clave }, clave));
            Assert.False(modelo.validarFormaPago(new List<string> { "01" }, clave));
            Assert.False(modelo.validarFormaPago(new List<string> { "X" + clave }, "X" + clave));
        }

        [Fact]
        public void programacionDelPortalSeBajaConSusProductosYComentarios()
        {
            long idSucursal = unico(), idPortal = unico();
            string codigo = "W" + idPortal;
            sql(TipoConexion.Remota, "INSERT INTO FacturaPortal (idFacturaPortal, idSucursal, codigoFacturacion, estatus) VALUES (@idPortal, @idSucursal, @codigo, 1)",
                new { idPortal, idSucursal, codigo });
            sql(TipoConexion.Remota, "INSERT INTO ProductoContpaqi (idFacturaPortal, codigoProducto, unidades) VALUES (@idPortal, 'P1', 3)", new { idPortal });
            new CFDIComprobanteModelo().guardarCodigoFactura(new CodigoFactura { elemento = TipoElemento.WEB_VISTA, idElemento = 1, codigoFacturacion = codigo });
            var modelo = new FacturaPortalModelo();

            var lista = modelo.buscarProgramacion(idSucursal, EstatusCfdi.pendiente);
            Assert.Equal(idPortal.ToString(), lista.Single().idFacturaPortal);
            Assert.Empty(modelo.buscarProgramacion(idSucursal, EstatusCfdi.Procesado));
            Assert.Equal(3, modelo.productosProgramacion(lista[0]).Single().unidades);

            modelo.guardarProgramacion(lista, new ConfiguracionContpaqi { serie = "WEB" });
            modelo.guardarProgramacion(lista, new ConfiguracionContpaqi { serie = "WEB" });
            Assert.Equal(EstatusCfdi.pendiente, modelo.procesarInformacionElemento(lista).Single().estatus);
            lista[0].comentarios = "Enviar por correo";
            Assert.True(modelo.actualizarComentarios(lista[0]));
        }
    }
}
