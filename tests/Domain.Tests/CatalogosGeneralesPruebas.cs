using System;
using System.Collections.Generic;
using System.Linq;
using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using Dapper;
using DataAccess.Repositories;
using Domain.Models;
using MySqlConnector;
using Xunit;

namespace Domain.Tests
{
    public class CatalogosGeneralesPruebas
    {
        static CatalogosGeneralesPruebas()
        {
            BaseDatos.preparar(TipoConexion.INTERNET, TipoConexion.Remota, TipoConexion.Nube, TipoConexion.MIGRADO);
        }

        static string codigo()
        {
            return "C" + new Random(Guid.NewGuid().GetHashCode()).Next(100000000, int.MaxValue);
        }

        static long insertar(string sql, object parametros = null)
        {
            using (var db = new MySqlConnection(RepositorioBase.cadenaConexion(TipoConexion.LOCAL)))
                return db.ExecuteScalar<long>(sql + "; SELECT LAST_INSERT_ID();", parametros);
        }

        /// <summary>
        /// Corre la acción con los parámetros activos dados y deja los de antes.
        /// </summary>
        static void conParametros(Action accion, params string[] parametros)
        {
            var antes = UsuarioLoginCache.parametrosActivos;
            UsuarioLoginCache.parametrosActivos = new List<string>(parametros);
            try { accion(); }
            finally { UsuarioLoginCache.parametrosActivos = antes; }
        }

        static void comprobarCombo(IEnumerable<(long id, string descripcion)> combo, long activo, long inactivo)
        {
            var lista = combo.ToList();
            Assert.Equal((0L, "Seleccione"), lista[0]);
            Assert.Contains(lista, x => x.id == activo);
            Assert.DoesNotContain(lista, x => x.id == inactivo);
        }

        [Fact]
        public void paisYEstadoListanComoComboYPorId()
        {
            string c = codigo();
            long idPais = insertar("INSERT INTO Pais (descripcion, nacionalidad) VALUES (@c, 'Mexicana')", new { c });
            long idEstado = insertar("INSERT INTO Estado (descripcion, idPais) VALUES (@c, @idPais)", new { c, idPais });

            var paises = new PaisModelo().catalogo(true).ToList();
            Assert.Equal(0, paises[0].idPais);
            Assert.Equal("Seleccione", paises[0].descripcion);
            Assert.Contains(paises, p => p.idPais == idPais && p.nacionalidad == "Mexicana");
            Assert.DoesNotContain(new PaisModelo().catalogo(false), p => p.idPais == 0);

            var modelo = new EstadoModelo();
            Assert.Equal(new[] { 0L, idEstado }, modelo.catalogo((int)idPais, true).Select(e => e.idEstado));
            Assert.Contains(modelo.catalogo(), e => e.idEstado == idEstado && e.descripcion == c);
            Assert.Equal(idPais, modelo.estadoPorId((int)idEstado).idPais);
        }

        [Fact]
        public void municipioYCiudadGuardanActualizanYSoloActivosEnCombo()
        {
            string c = codigo();
            int idEstado = new Random().Next(1000000, int.MaxValue);
            var municipios = new MunicipioModelo();
            var municipio = new Municipio { descripcion = c, idEstado = idEstado };
            var inactivo = new Municipio { descripcion = c, idEstado = idEstado, estatus = false };
            int id = municipios.guardar(municipio);
            municipios.guardar(inactivo);
            municipio.descripcion = c + "M";
            Assert.Equal(id, municipios.guardar(municipio));
            Assert.Equal(c + "M", municipios.municipioPorId(id).descripcion);
            comprobarCombo(municipios.catalogo(idEstado, true).Select(m => (m.idMunicipio, m.descripcion)), id, inactivo.idMunicipio);
            Assert.Contains(municipios.catalogo(), m => m.idMunicipio == inactivo.idMunicipio);

            var ciudades = new CiudadModelo();
            var ciudad = new Ciudad { descripcion = c, idEstado = idEstado };
            var ciudadInactiva = new Ciudad { descripcion = c, idEstado = idEstado, estatus = false };
            int idCiudad = ciudades.guardar(ciudad);
            ciudades.guardar(ciudadInactiva);
            ciudad.descripcion = c + "M";
            Assert.Equal(idCiudad, ciudades.guardar(ciudad));
            Assert.Equal(c + "M", ciudades.ciudadPorId(idCiudad).descripcion);
            comprobarCombo(ciudades.catalogo(idEstado, true).Select(m => (m.idCiudad, m.descripcion)), idCiudad, ciudadInactiva.idCiudad);
            Assert.Contains(ciudades.catalogo(), m => m.idCiudad == ciudadInactiva.idCiudad);
        }

        [Fact]
        public void coloniaSeCopiaALaWebSoloConSusParametros()
        {
            string c = codigo();
            int idMunicipio = new Random().Next(1000000, int.MaxValue);
            var modelo = new ColoniaModelo();
            var web = new ColoniaModelo { tipoConexion = TipoConexion.INTERNET };
            var sinCopia = new Colonia { descripcion = c, idMunicipio = idMunicipio };
            var colonia = new Colonia { descripcion = c, codigoPostal = "44100", idMunicipio = idMunicipio };

            modelo.guardar(sinCopia);
            conParametros(() =>
            {
                modelo.guardar(colonia);
                colonia.descripcion = c + "M";
                colonia.movimientoSucursal = new MovimientoSucursal();
                modelo.guardar(colonia);
            }, Parametros.AFECTAR_INTERNET, Parametros.AFECTAR_INTERNET_COLONIAS);

            Assert.Null(web.coloniaPorId(sinCopia.idColonia));
            Assert.Equal(c + "M", web.coloniaPorId(colonia.idColonia).descripcion);
            Assert.Equal("44100", modelo.coloniaPorId(colonia.idColonia).codigoPostal);
            Assert.Equal(colonia.idColonia, colonia.movimientoSucursal.idEntidad);
            Assert.Equal(new[] { 0L, sinCopia.idColonia, colonia.idColonia }, modelo.catalogo(idMunicipio, true).Select(x => x.idColonia));
            Assert.Contains(modelo.catalogo(), x => x.idColonia == colonia.idColonia);
        }

        [Fact]
        public void coloniaDescargadaSeAgregaUnaVezYLuegoSeActualiza()
        {
            var local = new ColoniaModelo();
            var colonia = new Colonia { descripcion = codigo() };
            local.guardar(colonia);
            var web = new ColoniaModelo { tipoConexion = TipoConexion.INTERNET };

            foreach (var tipo in new[] { TipoMovimiento.altaELEMENTO, TipoMovimiento.altaELEMENTO, TipoMovimiento.cambioELEMENTO })
            {
                colonia.descripcion += "M";
                colonia.movimientoSucursal = new MovimientoSucursal();
                web.guardaMigradoDescargado(colonia, tipo);
            }

            Assert.Equal(colonia.descripcion, web.coloniaPorId(colonia.idColonia).descripcion);
        }

        [Fact]
        public void parametrosColoniaDaElRangoDeLaDistancia()
        {
            double inicio = new Random(Guid.NewGuid().GetHashCode()).Next(1000000, int.MaxValue);
            insertar("INSERT INTO ParametroColonia (kilometrosInicial, kilometrosFinal, costoEnvio) VALUES (@inicio, @inicio + 0.5, 35.5)", new { inicio });
            Assert.Equal(35.5m, new ColoniaModelo().parametrosColonia(inicio + 0.25).costoEnvio);
        }

        [Fact]
        public void domiciliosDePersonaSimilaresDeClienteYCopiaWeb()
        {
            string c = codigo();
            long idPersona = insertar("INSERT INTO Persona (nombre, apellidoPaterno) VALUES (@c, 'Ruiz')", new { c });
            long idOtra = insertar("INSERT INTO Persona (nombre) VALUES (@c)", new { c });
            insertar("INSERT INTO Cliente (idPersona) VALUES (@idPersona)", new { idPersona });
            var modelo = new DomicilioModelo();
            var domicilio = new Domicilio { persona = new Persona { idPersona = idPersona }, calle = c, numeroExterior = "12", idColonia = 5 };
            var otro = new Domicilio { persona = new Persona { idPersona = idOtra }, calle = c, numeroExterior = "12", idColonia = 5 };

            conParametros(() => modelo.guardar(domicilio), Parametros.AFECTAR_INTERNET, Parametros.AFECTAR_INTERNET_CLIENTES);
            modelo.guardar(otro);

            Assert.Equal(idPersona, modelo.domicilioPorId(domicilio.idDomicilio).persona.idPersona);
            Assert.Equal(c, new DomicilioModelo { tipoConexion = TipoConexion.INTERNET }.domicilioPorId(domicilio.idDomicilio).calle);
            Assert.Null(new DomicilioModelo { tipoConexion = TipoConexion.INTERNET }.domicilioPorId(otro.idDomicilio));
            Assert.Equal(new[] { domicilio.idDomicilio }, modelo.domiciliosPersona(idPersona).Select(d => d.idDomicilio));
            Assert.StartsWith(c + " 12", modelo.domiciliosPersonaCatalogo(idPersona).Single().descripcion);
            var similar = modelo.domiciliosSimilares(domicilio).Single();
            Assert.Equal(otro.idDomicilio, similar.idDomicilio);
            Assert.Equal(c, similar.nombre);
            var clientes = modelo.clienteDomicilio().ToList();
            Assert.Contains(clientes, d => d.idDomicilio == domicilio.idDomicilio);
            Assert.DoesNotContain(clientes, d => d.idDomicilio == otro.idDomicilio);
        }

        [Fact]
        public void telefonoGuardaRechazaRepetidoYSeElimina()
        {
            UsuarioLoginCache.sucursalActual = UsuarioLoginCache.sucursalActual ?? new Sucursal { idSucursal = 1 };
            string numero = codigo();
            long idEntidad = new Random(Guid.NewGuid().GetHashCode()).Next(1000000, int.MaxValue);
            var modelo = new TelefonoModelo();
            var telefono = new Telefono { telefono = numero, idEntidad = idEntidad };

            long id = modelo.guardar(telefono);
            Assert.True(id > 0);
            Assert.Equal(-1, modelo.guardar(new Telefono { telefono = numero, idEntidad = idEntidad }));
            Assert.Equal(id, modelo.guardar(telefono));
            Assert.Equal(new[] { id }, modelo.telefonosEntidad(idEntidad).Select(t => t.idTelefono));

            Assert.Equal(1, modelo.eliminarTelefono(id));
            Assert.Null(modelo.telefonoPorId(id));
            Assert.Equal(0, modelo.validarTelefonoExistente(numero, 0));
        }

        [Fact]
        public void telefonoDescargadoLlegaALaOtraBaseYSeElimina()
        {
            var local = new TelefonoModelo();
            var telefono = new Telefono { telefono = codigo(), idEntidad = 3 };
            UsuarioLoginCache.sucursalActual = UsuarioLoginCache.sucursalActual ?? new Sucursal { idSucursal = 1 };
            local.guardar(telefono);
            var web = new TelefonoModelo { tipoConexion = TipoConexion.INTERNET };

            web.guardaMigradoDescargado(telefono, TipoMovimiento.AGREGAR);
            Assert.Equal(telefono.telefono, web.telefonoPorId(telefono.idTelefono).telefono);
            telefono.movimientoSucursal = new MovimientoSucursal();
            web.guardaMigradoDescargado(telefono, TipoMovimiento.ELIMINAR);
            Assert.Null(web.telefonoPorId(telefono.idTelefono));
        }

        [Fact]
        public void lineaSublineaMarcaYCategoriaGuardanActualizanYListan()
        {
            string c = codigo();
            var lineas = new LineaModelo();
            Linea linea = new Linea { descripcion = c }, lineaInactiva = new Linea { descripcion = c, estatus = false };
            lineas.guardar(linea); lineas.guardar(lineaInactiva);
            linea.descripcion = c + "M";
            Assert.Equal((int)linea.idLinea, lineas.guardar(linea));
            comprobarCombo(lineas.catalogo(true).Select(x => (x.idLinea, x.descripcion)), linea.idLinea, lineaInactiva.idLinea);
            Assert.Contains(lineas.catalogo(), x => x.idLinea == lineaInactiva.idLinea);

            var sublineas = new SublineaModelo();
            Sublinea sublinea = new Sublinea { descripcion = c }, sublineaInactiva = new Sublinea { descripcion = c, estatus = false };
            sublineas.guardar(sublinea); sublineas.guardar(sublineaInactiva);
            Assert.Equal((int)sublinea.idSublinea, sublineas.guardar(sublinea));
            comprobarCombo(sublineas.catalogo(true).Select(x => (x.idSublinea, x.descripcion)), sublinea.idSublinea, sublineaInactiva.idSublinea);
            Assert.Contains(sublineas.catalogo(), x => x.idSublinea == sublineaInactiva.idSublinea);

            var marcas = new MarcaModelo();
            Marca marca = new Marca { descripcion = c }, marcaInactiva = new Marca { descripcion = c, estatus = false };
            marcas.guardar(marca); marcas.guardar(marcaInactiva);
            Assert.Equal((int)marca.idMarca, marcas.guardar(marca));
            comprobarCombo(marcas.catalogo(true).Select(x => (x.idMarca, x.descripcion)), marca.idMarca, marcaInactiva.idMarca);
            Assert.Contains(marcas.catalogo(), x => x.idMarca == marcaInactiva.idMarca);

            var categorias = new CategoriaModelo();
            Categoria categoria = new Categoria { descripcion = c }, categoriaInactiva = new Categoria { descripcion = c, estatus = false };
            categorias.guardar(categoria); categorias.guardar(categoriaInactiva);
            Assert.Equal((int)categoria.idCategoria, categorias.guardar(categoria));
            comprobarCombo(categorias.catalogo(true).Select(x => (x.idCategoria, x.descripcion)), categoria.idCategoria, categoriaInactiva.idCategoria);
            Assert.Contains(categorias.catalogo(), x => x.idCategoria == categoriaInactiva.idCategoria);
        }

        [Fact]
        public void unidadesDeCompraYMedidaGuardanYListanActivas()
        {
            string c = codigo();
            var compras = new UnidadCompraModelo();
            UnidadCompra compra = new UnidadCompra { descripcion = c }, compraInactiva = new UnidadCompra { descripcion = c, estatus = false };
            compras.guardar(compra); compras.guardar(compraInactiva);
            compra.descripcion = c + "M";
            Assert.Equal((int)compra.idUnidadCompra, compras.guardar(compra));
            comprobarCombo(compras.catalogo(true).Select(x => (x.idUnidadCompra, x.descripcion)), compra.idUnidadCompra, compraInactiva.idUnidadCompra);
            Assert.Contains(compras.catalogo(false), x => x.idUnidadCompra == compra.idUnidadCompra && x.descripcion == c + "M");

            var medidas = new UnidadMedidaModelo();
            UnidadMedida medida = new UnidadMedida { descripcion = c }, medidaInactiva = new UnidadMedida { descripcion = c, estatus = false };
            Assert.True(medidas.guardar(medida) > 0);
            medidas.guardar(medidaInactiva);
            comprobarCombo(medidas.catalogo(true).Select(x => (x.idUnidadMedida, x.descripcion)), medida.idUnidadMedida, medidaInactiva.idUnidadMedida);
            Assert.DoesNotContain(medidas.catalogo(false), x => x.idUnidadMedida == 0);
        }

        [Fact]
        public void extensionSeGuardaActualizaYElimina()
        {
            var modelo = new ExtensionModelo();
            var extension = new Extension { numero = "101", descripcion = codigo() };
            long id = modelo.guardar(extension);
            extension.numero = "102";
            Assert.Equal(id, modelo.guardar(extension));
            Assert.Contains(modelo.catalogo(), x => x.idExtension == id && x.numero == "102");
            Assert.Equal(1, modelo.eliminar((int)id));
            Assert.DoesNotContain(modelo.catalogo(), x => x.idExtension == id);
        }

        [Fact]
        public void diaFestivoPorFechaPorIdPorAnioYCopiaRemota()
        {
            var azar = new Random(Guid.NewGuid().GetHashCode());
            var fecha = new DateTime(azar.Next(3000, 9000), azar.Next(1, 13), azar.Next(1, 29));
            var modelo = new DiaFestivoModelo();
            var dia = new DiaFestivo { fecha = fecha, descripcion = codigo() };

            long id = modelo.guardar(dia);
            Assert.Equal(id, modelo.diaFestivo(0, fecha.AddHours(10), true).idDiaFestivo);
            Assert.Equal(fecha, modelo.diaFestivo(id, DateTime.Now, false).fecha);
            Assert.Contains(modelo.diasFestivos(fecha.Year), d => d.idDiaFestivo == id);
            Assert.Equal(id, dia.movimientoSucursal.idEntidad);

            var remota = new DiaFestivoModelo { tipoConexion = TipoConexion.Remota };
            dia.movimientoSucursal = new MovimientoSucursal();
            remota.guardaMigradoDescargado(dia, TipoMovimiento.Creacion);
            Assert.Equal(dia.descripcion, remota.diaFestivo(id, DateTime.Now, false).descripcion);
        }

        [Fact]
        public void catalogosDeSoloLecturaLeenSusFilas()
        {
            string c = codigo();
            long segmento = insertar("INSERT INTO SegmentoCliente (descripcion) VALUES (@c)", new { c });
            long formaPago = insertar("INSERT INTO FormaPago (descripcion) VALUES (@c)", new { c });
            long salida = insertar("INSERT INTO CatalogoMovimientos (descripcion, tipo) VALUES (@c, @tipo)", new { c, tipo = (int)TipoAjuste.SALIDA });
            long adquisicion = insertar("INSERT INTO CatalogoAdquisicion (descripcion) VALUES (@c)", new { c });
            long adquisicionInactiva = insertar("INSERT INTO CatalogoAdquisicion (descripcion, estatus) VALUES (@c, 0)", new { c });

            Assert.Contains(new SegmentoClienteModelo().catalogo(), s => s.idSegmentoCliente == segmento && s.descripcion == c);
            Assert.Contains(new FormaPagoModelo().catalogo(), f => f.idFormaPago == formaPago && f.descripcion == c);
            var movimientos = new CatalogoMovimientosModelo();
            Assert.Contains(movimientos.catalogo(TipoAjuste.SALIDA), m => m.idCatalogoMovimientos == salida && m.tipo == TipoAjuste.SALIDA);
            Assert.DoesNotContain(movimientos.catalogo(TipoAjuste.ENTRADA), m => m.idCatalogoMovimientos == salida);
            Assert.Contains(movimientos.catalogo(), m => m.idCatalogoMovimientos == salida);
            comprobarCombo(new CatalogosVariosModelo().catalogo(true).Select(a => (a.idCatalogoAdquisicion, a.descripcion)), adquisicion, adquisicionInactiva);
        }

        [Fact]
        public void selloObtieneGuardaYFiltraEstructura()
        {
            string c = codigo();
            insertar("INSERT INTO EstructuraCarpetas (codigo, descripcion, nivelPadre) VALUES (@c, 'Carpeta', @c)", new { c });
            var modelo = new SelloModelo();
            Assert.Equal(c, modelo.obtenerEstructura(c).Single().codigo);

            var estructura = modelo.guardarEstructuraSucursal(new EstructuraSucursal { codigo = c, descripcion = "Sellos norte", sucursal = c, padre = "RAIZ", codigoPrincipal = c });
            Assert.True(estructura.idEstructuraSucursal > 0);
            estructura.descripcion = "Sellos sur";
            modelo.guardarEstructuraSucursal(estructura);

            Assert.Equal("Sellos sur", modelo.obtenerEstructuraSucursal(c).descripcion);
            Assert.Equal(estructura.idEstructuraSucursal, modelo.obtenerEstructuraSucursal(c, "RAIZ").Single().idEstructuraSucursal);
            Assert.Single(modelo.filtroEstructuraSucursal("sur", c));
            Assert.Empty(modelo.filtroEstructuraSucursal("norte", c));
        }

        [Fact]
        public void ubicacionClaveExistenteYCopiaALaNube()
        {
            string clave = codigo();
            var modelo = new UbicacionModelo();
            var nube = new UbicacionModelo { tipoConexion = TipoConexion.Nube };
            var ubicacion = new Ubicacion { claveUbicacion = clave, descripcion = "Pasillo", idSucursal = 4 };
            var inactiva = new Ubicacion { claveUbicacion = clave + "I", idSucursal = 4, estatus = false };

            conParametros(() => modelo.guardar(ubicacion), Parametros.AFECTAR_INTERNET, Parametros.AFECTAR_INTERNET_UBICACIONES);
            modelo.guardar(inactiva);

            Assert.Equal("Pasillo", nube.ubicacionPorId(ubicacion.idUbicacion).descripcion);
            Assert.Null(nube.ubicacionPorId(inactiva.idUbicacion));
            Assert.True(modelo.validarClaveExistente(clave, 4));
            Assert.False(modelo.validarClaveExistente(clave, 5));
            comprobarCombo(modelo.catalogo(true).Select(u => (u.idUbicacion, u.descripcion)), ubicacion.idUbicacion, inactiva.idUbicacion);
            Assert.Contains(modelo.catalogo(), u => u.idUbicacion == inactiva.idUbicacion);

            inactiva.movimientoSucursal = new MovimientoSucursal();
            nube.guardaMigradoDescargado(inactiva, TipoMovimiento.Alta);
            Assert.Equal(inactiva.claveUbicacion, nube.ubicacionPorId(inactiva.idUbicacion).claveUbicacion);
        }
    }
}
