/*
 * Tests the general catalog models against the local MySQL database and the copies they make in
 * the second test database. The static constructor points the INTERNET, Remota and Nube modes at
 * that second database through BaseDatos.preparar, and it leaves a current branch in
 * UsuarioLoginCache. Each test makes its rows distinct with random numbers or codes, so reruns on
 * the same database do not see rows from earlier runs. Copies to a remote base are made in one of
 * two ways: by turning on parameters for the length of a save through BaseDatos.conParametros, or
 * by calling guardaMigradoDescargado on a model whose tipoConexion is a remote mode.
 */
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
        /// <summary>
        /// Runs once, before this class is first used. preparar only fills connection settings that
        /// are missing from the environment, so an explicit setting wins. The branch line keeps any
        /// branch that is already set and fills in branch 1 only when there is none.
        /// </summary>
        static CatalogosGeneralesPruebas()
        {
            BaseDatos.preparar(TipoConexion.INTERNET, TipoConexion.Remota, TipoConexion.Nube);
            UsuarioLoginCache.sucursalActual = UsuarioLoginCache.sucursalActual ?? new Sucursal { idSucursal = 1 };
        }

        /// <summary>
        /// Seeding each Random from a new Guid hash gives an independent value on every call, even
        /// for calls made in the same tick. The upper bound is exclusive, so results run from
        /// 1000000 to int.MaxValue - 1: always positive and at least seven digits.
        /// </summary>
        static int numero()
        {
            return new Random(Guid.NewGuid().GetHashCode()).Next(1000000, int.MaxValue);
        }

        /// <summary>
        /// Prefixes "C" to a random number, for example "C4821734", giving a description or key
        /// that is unlikely to match rows left by earlier runs.
        /// </summary>
        static string codigo()
        {
            return "C" + numero();
        }

        /// <summary>
        /// Adding SELECT LAST_INSERT_ID() returns the generated id in one round trip on the local
        /// connection. When the SQL is itself a SELECT, ExecuteScalar takes the first column of the
        /// first result set, so that value comes back instead of the id; the phone test uses this
        /// to read a COUNT.
        /// </summary>
        static long insertar(string sql, object parametros)
        {
            using (var db = new MySqlConnection(RepositorioBase.cadenaConexion(TipoConexion.LOCAL)))
                return db.ExecuteScalar<long>(sql + "; SELECT LAST_INSERT_ID();", parametros);
        }

        /// <summary>
        /// A combo must start with the (0, "Seleccione") placeholder, must include the active id
        /// and must leave out the inactive id. Callers pass -1 as the inactive id when they have no
        /// inactive row to exclude.
        /// </summary>
        static void comprobarCombo(IEnumerable<(long id, string descripcion)> combo, long activo, long inactivo)
        {
            var lista = combo.ToList();
            Assert.Equal((0L, "Seleccione"), lista[0]);
            Assert.Contains(lista, x => x.id == activo);
            Assert.DoesNotContain(lista, x => x.id == inactivo);
        }

        /// <summary>
        /// Guarda una fila activa y otra inactiva (y otra vez la activa si se actualiza) y revisa el combo y la lista completa.
        /// </summary>
        static void catalogoActivo<T, C>(Func<T, int> guardar, Func<T, long> id, Func<bool, IEnumerable<C>> catalogo, Func<IEnumerable<C>> todas,
            Func<C, (long id, string descripcion)> fila, T activa, T inactiva, bool actualiza = true)
        {
            // guardar must write the generated id back into the entity, because id(activa) is read
            // from it afterwards.
            guardar(activa);
            guardar(inactiva);
            // Saving an entity that already exists must return the same id, which shows the save
            // updated the row rather than inserting a new one.
            if (actualiza)
                Assert.Equal(id(activa), guardar(activa));
            comprobarCombo(catalogo(true).Select(fila), id(activa), id(inactiva));
            // The plain list, without the combo flag, must not carry the id-0 placeholder row.
            Assert.DoesNotContain(catalogo(false), x => fila(x).id == 0);
            // The unit catalogs pass null here, which skips the check that the full list also
            // returns inactive rows.
            if (todas != null)
                Assert.Contains(todas(), x => fila(x).id == id(inactiva));
        }

        [Fact]
        public void paisYEstadoListanComoComboYPorId()
        {
            // One random code serves as the description of both the country and its state, so the
            // state can be found again by its text.
            string c = codigo();
            long idPais = insertar("INSERT INTO Pais (descripcion, nacionalidad) VALUES (@c, 'Mexicana')", new { c });
            long idEstado = insertar("INSERT INTO Estado (descripcion, idPais) VALUES (@c, @idPais)", new { c, idPais });

            comprobarCombo(new PaisModelo().catalogo(true).Select(p => (p.idPais, p.descripcion)), idPais, -1);
            Assert.Contains(new PaisModelo().catalogo(false), p => p.idPais == idPais && p.nacionalidad == "Mexicana");
            var modelo = new EstadoModelo();
            // The country was created just above, so its state combo must be exactly the
            // placeholder followed by this one state.
            Assert.Equal(new[] { 0L, idEstado }, modelo.catalogo((int)idPais, true).Select(e => e.idEstado));
            Assert.Contains(modelo.catalogo(), e => e.idEstado == idEstado && e.descripcion == c);
            Assert.Equal(idPais, modelo.estadoPorId((int)idEstado).idPais);
        }

        [Fact]
        public void catalogosConEstatusGuardanYListanSoloActivosEnCombo()
        {
            string c = codigo();
            // A random idEstado keeps the municipality and city combos limited to rows from this
            // run.
            int idEstado = numero();
            var municipios = new MunicipioModelo();
            var municipio = new Municipio { descripcion = c, idEstado = idEstado };
            // municipios.catalogo is passed as the parameterless full list. The filtered combo is
            // wrapped in a lambda because it also needs the state id.
            catalogoActivo(municipios.guardar, x => x.idMunicipio, b => municipios.catalogo(idEstado, b), municipios.catalogo,
                x => (x.idMunicipio, x.descripcion), municipio, new Municipio { idEstado = idEstado, estatus = false });
            Assert.Equal(c, municipios.municipioPorId((int)municipio.idMunicipio).descripcion);
            var ciudades = new CiudadModelo();
            var ciudad = new Ciudad { descripcion = c, idEstado = idEstado };
            catalogoActivo(ciudades.guardar, x => x.idCiudad, b => ciudades.catalogo(idEstado, b), ciudades.catalogo,
                x => (x.idCiudad, x.descripcion), ciudad, new Ciudad { idEstado = idEstado, estatus = false });
            Assert.Equal(c, ciudades.ciudadPorId((int)ciudad.idCiudad).descripcion);

            // The same method group fills both the flagged slot and the parameterless slot.
            // Overload resolution picks the matching catalogo overload for each delegate type.
            var lineas = new LineaModelo();
            catalogoActivo(lineas.guardar, x => x.idLinea, lineas.catalogo, lineas.catalogo, x => (x.idLinea, x.descripcion), new Linea(), new Linea { estatus = false });
            var sublineas = new SublineaModelo();
            catalogoActivo(sublineas.guardar, x => x.idSublinea, sublineas.catalogo, sublineas.catalogo, x => (x.idSublinea, x.descripcion), new Sublinea(), new Sublinea { estatus = false });
            var marcas = new MarcaModelo();
            catalogoActivo(marcas.guardar, x => x.idMarca, marcas.catalogo, marcas.catalogo, x => (x.idMarca, x.descripcion), new Marca(), new Marca { estatus = false });
            var categorias = new CategoriaModelo();
            catalogoActivo(categorias.guardar, x => x.idCategoria, categorias.catalogo, categorias.catalogo, x => (x.idCategoria, x.descripcion), new Categoria(), new Categoria { estatus = false });
            var compras = new UnidadCompraModelo();
            // The unit catalogs are checked only through the flagged catalog, so null is passed
            // for the full list.
            catalogoActivo(compras.guardar, x => x.idUnidadCompra, compras.catalogo, null, x => (x.idUnidadCompra, x.descripcion), new UnidadCompra(), new UnidadCompra { estatus = false });
            var medidas = new UnidadMedidaModelo();
            catalogoActivo(medidas.guardar, x => x.idUnidadMedida, medidas.catalogo, null, x => (x.idUnidadMedida, x.descripcion), new UnidadMedida(), new UnidadMedida { estatus = false });
        }

        [Fact]
        public void coloniaSeCopiaALaWebConSusParametrosOAlDescargarse()
        {
            string c = codigo();
            var modelo = new ColoniaModelo();
            // This model reads through the INTERNET mode, which the static constructor points at
            // the second test database.
            var web = new ColoniaModelo { tipoConexion = TipoConexion.INTERNET };
            var sinCopia = new Colonia { descripcion = c, idMunicipio = numero() };
            // Both colonies share one random municipality, so a single combo can show them both.
            var colonia = new Colonia { descripcion = c, idMunicipio = sinCopia.idMunicipio };

            // sinCopia is saved while no copy parameters are active, so it must not reach the web
            // base.
            modelo.guardar(sinCopia);
            BaseDatos.conParametros(() =>
            {
                // The first save inserts the row. The rename and second save, made with a new
                // MovimientoSucursal, must update the web copy, and the movement must record the
                // colony id as idEntidad.
                modelo.guardar(colonia);
                colonia.descripcion = c + "M";
                colonia.movimientoSucursal = new MovimientoSucursal();
                modelo.guardar(colonia);
            }, Parametros.AFECTAR_INTERNET, Parametros.AFECTAR_INTERNET_COLONIAS);

            Assert.Null(web.coloniaPorId(sinCopia.idColonia));
            Assert.Equal(c + "M", web.coloniaPorId(colonia.idColonia).descripcion);
            Assert.Equal(colonia.idColonia, colonia.movimientoSucursal.idEntidad);
            // The combo for the shared municipality is expected to hold the placeholder and then
            // both colonies, in the order they were saved.
            Assert.Equal(new[] { 0L, sinCopia.idColonia, colonia.idColonia }, modelo.catalogo((int)colonia.idMunicipio, true).Select(x => x.idColonia));
            Assert.Contains(modelo.catalogo(), x => x.idColonia == colonia.idColonia);

            // The row with no web copy is downloaded three times: two altas and then one cambio.
            // Each pass adds "M" and uses a new movement, and the final description must be c +
            // "MMM". This means the repeated alta must not block the later change.
            foreach (var tipo in new[] { TipoMovimiento.altaELEMENTO, TipoMovimiento.altaELEMENTO, TipoMovimiento.cambioELEMENTO })
            {
                sinCopia.descripcion += "M";
                sinCopia.movimientoSucursal = new MovimientoSucursal();
                web.guardaMigradoDescargado(sinCopia, tipo);
            }
            Assert.Equal(c + "MMM", web.coloniaPorId(sinCopia.idColonia).descripcion);
        }

        [Fact]
        public void parametrosColoniaDaElRangoDeLaDistancia()
        {
            double inicio = numero();
            // The range runs from inicio to inicio + 0.5 km, for example 2500000 to 2500000.5. A
            // distance of inicio + 0.25 falls inside it and must return its cost of 35.5.
            insertar("INSERT INTO ParametroColonia (kilometrosInicial, kilometrosFinal, costoEnvio) VALUES (@inicio, @inicio + 0.5, 35.5)", new { inicio });
            Assert.Equal(35.5m, new ColoniaModelo().parametrosColonia(inicio + 0.25).costoEnvio);
            var enLista = new Colonia { descripcion = codigo(), costoEnvio = 35.5m };
            var fuera = new Colonia { descripcion = codigo(), costoEnvio = 35.49m };
            new ColoniaModelo().guardar(enLista);
            new ColoniaModelo().guardar(fuera);
            // The price-update report is expected to leave out the colony whose cost equals 35.5
            // and to list the one at 35.49 exactly once. DataTable.Select filters its rows by
            // idColonia.
            var datos = new ReporteModelo().reporteColoniaActualizarPrecios(new ReporteDTO()).datos;
            Assert.Empty(datos.Select("idColonia = " + enLista.idColonia));
            Assert.Single(datos.Select("idColonia = " + fuera.idColonia));
        }

        [Fact]
        public void domiciliosDePersonaSimilaresDeClienteYCopiaWeb()
        {
            string c = codigo();
            // Ids negativos: ninguna base los da, así la copia web del domicilio no cae en la persona de otra prueba.
            long idPersona = -numero(), idOtra = -numero();
            // The second person has the same name plus the surname Ruiz, and only the first is
            // made a client.
            insertar("INSERT INTO Persona (idPersona, nombre) VALUES (@idPersona, @c)", new { idPersona, c });
            insertar("INSERT INTO Persona (idPersona, nombre, apellidoPaterno) VALUES (@idOtra, @c, 'Ruiz')", new { idOtra, c });
            insertar("INSERT INTO Cliente (idPersona) VALUES (@idPersona)", new { idPersona });
            var modelo = new DomicilioModelo();
            var web = new DomicilioModelo { tipoConexion = TipoConexion.INTERNET };
            var domicilio = new Domicilio { persona = new Persona { idPersona = idPersona }, calle = c, numeroExterior = "12", idColonia = 5 };
            var otro = new Domicilio { persona = new Persona { idPersona = idOtra }, calle = c, numeroExterior = "12", idColonia = 5 };

            // Only this save runs with the client copy parameters on, so only this address must
            // reach the web base.
            BaseDatos.conParametros(() => modelo.guardar(domicilio), Parametros.AFECTAR_INTERNET, Parametros.AFECTAR_INTERNET_CLIENTES);
            modelo.guardar(otro);

            Assert.Equal(idPersona, web.domicilioPorId(domicilio.idDomicilio).persona.idPersona);
            Assert.Equal(c, modelo.domiciliosPersona(idPersona).Single().calle);
            // The catalog description must begin with the street, a space and the exterior number,
            // for example "C4821734 12".
            Assert.StartsWith(c + " 12", modelo.domiciliosPersonaCatalogo(idPersona).Single().descripcion);
            // Both addresses share street, number and colony. Searching from the first must return
            // only the other one, with the name and paternal surname joined into "c Ruiz".
            var similar = modelo.domiciliosSimilares(domicilio).Single();
            Assert.Equal((otro.idDomicilio, c + " Ruiz"), (similar.idDomicilio, similar.nombre));
            // Only addresses of people registered as clients are listed, so the non-client address
            // must be missing.
            var clientes = modelo.clienteDomicilio().Select(d => d.idDomicilio).ToList();
            Assert.Contains(domicilio.idDomicilio, clientes);
            Assert.DoesNotContain(otro.idDomicilio, clientes);
        }

        [Fact]
        public void telefonoGuardaRechazaRepetidoSeDescargaYSeElimina()
        {
            var modelo = new TelefonoModelo();
            var telefono = new Telefono { telefono = codigo(), idEntidad = numero() };

            long id = modelo.guardar(telefono);
            // A second phone with the same number is refused and returns -1. Saving the original
            // entity again returns its id.
            Assert.Equal(-1, modelo.guardar(new Telefono { telefono = telefono.telefono }));
            Assert.Equal(id, modelo.guardar(telefono));
            Assert.Equal(new[] { id }, modelo.telefonosEntidad(telefono.idEntidad).Select(t => t.idTelefono));
            var web = new TelefonoModelo { tipoConexion = TipoConexion.INTERNET };
            // The movement carries the phone number as its description, which the count below uses
            // to find it.
            telefono.movimientoSucursal = new MovimientoSucursal { estatus = 2, descripcion = telefono.telefono };
            // CONEXION_MIGRADO is set only around this download. The finally block clears it
            // again, even on failure, so later tests do not inherit it.
            Environment.SetEnvironmentVariable("CONEXION_MIGRADO", RepositorioBase.cadenaConexion(TipoConexion.INTERNET));
            try { web.guardaMigradoDescargado(telefono, TipoMovimiento.AGREGAR); }
            finally { Environment.SetEnvironmentVariable("CONEXION_MIGRADO", null); }
            Assert.Equal(telefono.telefono, web.telefonoPorId(id).telefono);
            // insertar is used here for a query: ExecuteScalar returns the COUNT, which must show
            // exactly one matching movement in the local base.
            Assert.Equal(1, insertar("SELECT COUNT(*) FROM MovimientoSucursal WHERE descripcion = @telefono", new { telefono.telefono }));

            Assert.Equal(1, modelo.eliminarTelefono(id));
            Assert.Null(modelo.telefonoPorId(id));
            telefono.movimientoSucursal = new MovimientoSucursal();
            // An ELIMINAR download must remove the web copy as well, after the local row was
            // deleted.
            web.guardaMigradoDescargado(telefono, TipoMovimiento.ELIMINAR);
            Assert.Null(web.telefonoPorId(id));
        }

        [Fact]
        public void extensionSeGuardaActualizaYElimina()
        {
            var modelo = new ExtensionModelo();
            // The save must return the id and fill it in, because the second save must return the
            // same id after the number changes.
            var extension = new Extension { numero = "101" };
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
            // Years 3000 to 8999 keep this random date away from dates in use. Days 1 to 28 are
            // valid in every month.
            var fecha = new DateTime(azar.Next(3000, 9000), azar.Next(1, 13), azar.Next(1, 29));
            var modelo = new DiaFestivoModelo();
            var dia = new DiaFestivo { fecha = fecha, descripcion = codigo() };

            long id = modelo.guardar(dia);
            // With id 0, the lookup goes by date. Passing fecha plus 10 hours must still find the
            // day, so the time of day is not expected to matter.
            Assert.Equal(id, modelo.diaFestivo(0, fecha.AddHours(10), true).idDiaFestivo);
            Assert.Equal(fecha, modelo.diaFestivo(id, DateTime.Now, false).fecha);
            Assert.Contains(modelo.diasFestivos(fecha.Year), d => d.idDiaFestivo == id);

            var remota = new DiaFestivoModelo { tipoConexion = TipoConexion.Remota };
            dia.movimientoSucursal = new MovimientoSucursal();
            // The Creacion download must create the holiday in the Remota base with the same id.
            remota.guardaMigradoDescargado(dia, TipoMovimiento.Creacion);
            Assert.Equal(dia.descripcion, remota.diaFestivo(id, DateTime.Now, false).descripcion);
        }

        [Fact]
        public void catalogosDeSoloLecturaLeenSusFilas()
        {
            string c = codigo();
            long segmento = insertar("INSERT INTO SegmentoCliente (descripcion) VALUES (@c)", new { c });
            long formaPago = insertar("INSERT INTO FormaPago (descripcion) VALUES (@c)", new { c });
            long salida = insertar("INSERT INTO CatalogoMovimientos (descripcion, tipo) VALUES (@c, @tipo)", new { c, tipo = TipoAjuste.SALIDA });
            long adquisicion = insertar("INSERT INTO CatalogoAdquisicion (descripcion) VALUES (@c)", new { c });
            // This adquisition row has no description and is inactive. It passes null parameters
            // and is the row that the combo must leave out.
            long inactiva = insertar("INSERT INTO CatalogoAdquisicion (estatus) VALUES (0)", null);

            Assert.Contains(new SegmentoClienteModelo().catalogo(), s => s.idSegmentoCliente == segmento && s.descripcion == c);
            Assert.Contains(new FormaPagoModelo().catalogo(), f => f.idFormaPago == formaPago && f.descripcion == c);
            // Ids 1, 9 and 11 of FormaPago are expected to hold EFECTIVO, VALE and DEVOLUCION, in
            // that order, as fixed rows of the database.
            Assert.Equal(new[] { "EFECTIVO", "VALE", "DEVOLUCION" }, new FormaPagoModelo().catalogo().Where(f => new[] { 1L, 9L, 11L }.Contains(f.idFormaPago)).Select(f => f.descripcion));
            var movimientos = new CatalogoMovimientosModelo();
            // Filtering by type must return the SALIDA row only under SALIDA, while the catalog
            // with no type argument returns it anyway.
            Assert.Contains(movimientos.catalogo(TipoAjuste.SALIDA), m => m.idCatalogoMovimientos == salida && m.tipo == TipoAjuste.SALIDA);
            Assert.DoesNotContain(movimientos.catalogo(TipoAjuste.ENTRADA), m => m.idCatalogoMovimientos == salida);
            Assert.Contains(movimientos.catalogo(), m => m.idCatalogoMovimientos == salida);
            comprobarCombo(new CatalogosVariosModelo().catalogo(true).Select(a => (a.idCatalogoAdquisicion, a.descripcion)), adquisicion, inactiva);
        }

        [Fact]
        public void selloObtieneGuardaYFiltraEstructura()
        {
            string c = codigo();
            // The folder row uses the same code as its own parent level, so obtenerEstructura(c)
            // can find exactly this row.
            insertar("INSERT INTO EstructuraCarpetas (codigo, nivelPadre) VALUES (@c, @c)", new { c });
            var modelo = new SelloModelo();
            Assert.Equal(c, modelo.obtenerEstructura(c).Single().codigo);

            // The returned entity carries its id, so saving it again with a new description must
            // update the row instead of adding another.
            var estructura = modelo.guardarEstructuraSucursal(new EstructuraSucursal { codigo = c, descripcion = "Sellos norte", sucursal = c, padre = "RAIZ", codigoPrincipal = c });
            estructura.descripcion = "Sellos sur";
            modelo.guardarEstructuraSucursal(estructura);

            Assert.Equal("Sellos sur", modelo.obtenerEstructuraSucursal(c).descripcion);
            Assert.Equal(estructura.idEstructuraSucursal, modelo.obtenerEstructuraSucursal(c, "RAIZ").Single().idEstructuraSucursal);
            // The text filter must match only the current description: "sur" finds the row, while
            // the old "norte" finds nothing.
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

            // Only the active location is saved with the locations copy parameters on. The
            // inactive one, saved afterwards, must have no copy in the Nube base.
            BaseDatos.conParametros(() => modelo.guardar(ubicacion), Parametros.AFECTAR_INTERNET, Parametros.AFECTAR_INTERNET_UBICACIONES);
            modelo.guardar(inactiva);

            Assert.Equal("Pasillo", nube.ubicacionPorId(ubicacion.idUbicacion).descripcion);
            Assert.Null(nube.ubicacionPorId(inactiva.idUbicacion));
            // The key is checked per branch: it exists for branch 4 and is absent for branch 5.
            Assert.True(modelo.validarClaveExistente(clave, 4));
            Assert.False(modelo.validarClaveExistente(clave, 5));
            comprobarCombo(modelo.catalogo(true).Select(u => (u.idUbicacion, u.descripcion)), ubicacion.idUbicacion, inactiva.idUbicacion);
            Assert.Contains(modelo.catalogo(), u => u.idUbicacion == inactiva.idUbicacion);

            inactiva.movimientoSucursal = new MovimientoSucursal();
            // An Alta download must copy the inactive location into the Nube base, although the
            // parameter-driven save did not.
            nube.guardaMigradoDescargado(inactiva, TipoMovimiento.Alta);
            Assert.Equal(inactiva.claveUbicacion, nube.ubicacionPorId(inactiva.idUbicacion).claveUbicacion);
        }
    }
}
