/*
 * Checks the user, employee, person, security and configuration models against the local database
 * and the WEB and INTERNET connections. Helpers create users, employees and branches with random
 * Guid-based names so runs do not clash. sql writes rows that no model creates and reads counts.
 * Several tests change the static UsuarioLoginCache; the login test switches off the parameter it
 * activates in a finally block. BaseDatos.conParametros runs a block with the given Parametros,
 * and the copies to WEB and INTERNET are checked inside those blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common.Cache;
using Common.Entities;
using Common.Objetos;
using Common.ValueObjects;
using DataAccess.Repositories;
using Domain.Models;
using MySqlConnector;
using Xunit;

namespace Domain.Tests
{
    public class UsuarioPruebas
    {
        static UsuarioPruebas()
        {
            // Runs once before the class's first test and prepares both the WEB and the INTERNET
            // connections.
            BaseDatos.preparar(TipoConexion.WEB, TipoConexion.INTERNET);
        }

        static string unico(string prefijo)
        {
            // The "N" format gives 32 hex digits with no hyphens; the first 12 follow the prefix,
            // so unico("u") is 13 characters long.
            return prefijo + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        // Filas que ningún modelo da de alta, y conteos.
        static long sql(string comando, TipoConexion tipoConexion = TipoConexion.LOCAL)
        {
            // The connection is opened for this one command and disposed when the using block
            // ends.
            using (var conexion = new MySqlConnection(RepositorioBase.cadenaConexion(tipoConexion)))
            {
                conexion.Open();
                // ExecuteScalar returns the first column of the first result set. An INSERT yields
                // no result set, so the value is LAST_INSERT_ID, which MySQL gives as the first
                // row's id for a multi-row insert. A SELECT COUNT(*) returns its count first, and
                // the appended select is ignored.
                return Convert.ToInt64(new MySqlCommand(comando + "; SELECT LAST_INSERT_ID()", conexion).ExecuteScalar());
            }
        }

        static Usuario nuevoUsuario(long idSucursal = 0, string password = "clave", long idEmpleado = 0)
        {
            // Password "clave", branch 0 and employee 0 unless the caller passes others.
            var usuario = new Usuario { username = unico("u"), password = password, atiende = "A", sucursal = new Sucursal { idSucursal = idSucursal } };
            // Sets the id on the empleado the Usuario already holds; no Empleado is created here.
            usuario.empleado.idEmpleado = idEmpleado;
            new UsuarioModelo().guardar(usuario);
            return usuario;
        }

        static Empleado nuevoEmpleado(long idPuesto = 0, long idArea = 0)
        {
            var persona = new Persona { nombre = unico("N"), apellidoPaterno = "Pérez" };
            // One address, so tests can check that it round-trips with the person.
            persona.domicilios.Add(new Domicilio { calle = unico("Calle "), numeroExterior = "10" });
            var empleado = new Empleado { codigo = unico("E"), persona = persona, puesto = new Puesto { idPuesto = idPuesto }, area = new Area { idArea = idArea } };
            // guardar fills idEmpleado on the object, which callers read.
            new EmpleadoModelo().guardar(empleado);
            return empleado;
        }

        static long nuevaSucursal()
        {
            // Returns the id that SucursalModelo.guardar reports for a branch with a random name.
            return new SucursalModelo().guardar(new Sucursal { descripcion = unico("Sucursal ") });
        }

        [Fact]
        public void usuarioSeGuardaEditaYLeeConPermisosYSucursales()
        {
            long idSucursal = nuevaSucursal();
            var usuario = nuevoUsuario(idSucursal);
            var modelo = new UsuarioModelo();
            Assert.Contains(modelo.catalogo(), u => u.username == usuario.username);

            // The permission is granted by username, and usuarioPorId is expected to read it back.
            new SeguridadModelo().asignarPermiso(usuario.username, "VENTAS");
            var leido = modelo.usuarioPorId(usuario.idUsuario);
            // Permissions come back as a list of keys and sucursales as branch descriptions; the
            // new branch is the user's only one.
            Assert.Equal(new[] { "VENTAS" }, leido.permisos);
            Assert.Equal(new SucursalModelo().sucursalPorId(idSucursal).descripcion, Assert.Single(leido.sucursales));

            // Both updates report success, and a fresh read shows the new letter and password.
            Assert.True(modelo.actualizarAtiende(usuario.idUsuario, "R"));
            Assert.True(modelo.actualizarPassword(usuario.idUsuario, "nueva"));
            leido = modelo.usuarioPorId(usuario.idUsuario);
            Assert.Equal("R", leido.atiende);
            Assert.Equal("nueva", leido.password);
        }

        [Fact]
        public void empleadoConPersonaYDomicilioSuUsuarioYCatalogosPorPuestoConCombo()
        {
            long idPuesto = new PuestoModelo().guardar(new Puesto { descripcion = unico("Chofer ") });
            var empleado = nuevoEmpleado(idPuesto);
            var modelo = new EmpleadoModelo();
            var leido = modelo.empleadoPorId(empleado.idEmpleado);
            Assert.Equal(empleado.persona.nombre, leido.persona.nombre);
            Assert.Equal(empleado.persona.domicilios[0].calle, Assert.Single(leido.persona.domicilios).calle);

            leido.persona.apellidoPaterno = "López";
            leido.persona.domicilios[0].numeroExterior = "20";
            // Saving the edited employee returns the same id, so it updates instead of inserting.
            // The address count stays at one, now with number 20.
            Assert.Equal(empleado.idEmpleado, modelo.guardar(leido));
            leido = modelo.empleadoPorId(empleado.idEmpleado);
            Assert.Equal("López", leido.persona.apellidoPaterno);
            Assert.Equal("20", Assert.Single(leido.persona.domicilios).numeroExterior);
            // A model pointed at INTERNET saves and reads a person with its address on that
            // connection.
            var enWeb = new PersonaModelo { tipoConexion = TipoConexion.INTERNET };
            var persona = new Persona { nombre = unico("W") };
            persona.domicilios.Add(new Domicilio { calle = "Web" });
            Assert.Equal("Web", Assert.Single(enWeb.personaPorId(enWeb.guardar(persona)).domicilios).calle);

            var usuario = nuevoUsuario(0, "clave", empleado.idEmpleado);
            // Saving a user linked to the employee fills the user's empleado with the employee's
            // code.
            Assert.Equal(empleado.codigo, usuario.empleado.codigo);
            Assert.Equal(empleado.idEmpleado, new UsuarioModelo().usuarioPorId(usuario.idUsuario).empleado.idEmpleado);
            // With the flag true the list starts with "SELECCIONE"; the new position holds only
            // this user.
            Assert.Equal(new[] { "SELECCIONE", usuario.username }, new UsuarioModelo().usuariosPorPuesto(new List<int> { (int)idPuesto }, true));
            var choferes = modelo.catalogoEmpleadosPorPuesto(new Puesto { idPuesto = idPuesto }, true).ToList();
            Assert.Equal("SELECCIONE", choferes[0].nombre);
            // Names join the first name and the edited paternal surname with a space.
            Assert.Equal(empleado.persona.nombre + " López", choferes[1].nombre);
        }

        [Fact]
        public void empleadoPorCodigoClaveEstatusYSiguienteCodigo()
        {
            long idSucursal = nuevaSucursal();
            long idPuesto = new PuestoModelo().guardar(new Puesto { descripcion = unico("Vendedor ") });
            var persona = new Persona { nombre = unico("N") };
            // Person and employee are saved with guardaMigradoDescargado, using altaELEMENTO for
            // the person and AGREGAR for the employee.
            new PersonaModelo().guardaMigradoDescargado(persona, TipoMovimiento.altaELEMENTO);
            var empleado = new Empleado { codigo = unico("E"), clavePersonal = unico("K"), persona = persona, puesto = new Puesto { idPuesto = idPuesto }, sucursal = new Sucursal { idSucursal = idSucursal } };
            var modelo = new EmpleadoModelo();
            modelo.guardaMigradoDescargado(empleado, TipoMovimiento.AGREGAR);

            Assert.Equal(persona.nombre, modelo.empleadoPorId(empleado.idEmpleado).persona.nombre);
            Assert.Equal(empleado.idEmpleado, modelo.buscarEmpleadoPorCodigo(empleado.codigo).idEmpleado);
            Assert.Equal(empleado.codigo, modelo.obtenerBuscarClavePersonal(empleado.clavePersonal));
            // The branch is new, so its catalogue holds just this employee.
            Assert.Equal(empleado.codigo, Assert.Single(modelo.catalogo(idSucursal)).codigo);
            // An id no employee has gives null instead of an exception.
            Assert.Null(modelo.empleadoPorId(long.MaxValue));

            // The current branch in the cache is set to the employee's branch before the status
            // change.
            UsuarioLoginCache.sucursalActual = new Sucursal { idSucursal = idSucursal };
            Assert.True(modelo.cambiarEstatusEmpleado(empleado.idEmpleado, empleado.CODIGO_MODELO, EstatusEmpleado.Baja, "Pruebas"));
            Assert.Equal(EstatusEmpleado.Baja, modelo.buscarEmpleadoPorCodigo(empleado.codigo).estatus);
            // After Baja, the employee drops out of the catalogue for its position when the flag
            // is false.
            Assert.Empty(modelo.catalogoEmpleadosPorPuesto(new List<int> { (int)idPuesto }, false));

            var internet = new EmpleadoModelo { tipoConexion = TipoConexion.INTERNET };
            // The next code comes from the local model and is used for an employee saved over
            // INTERNET.
            var remoto = new Empleado { codigo = modelo.obtenerCodigoEmpleado() };
            internet.guardaMigradoDescargado(remoto, TipoMovimiento.AGREGAR);
            Assert.Equal(remoto.idEmpleado, internet.buscarEmpleadoPorCodigo(remoto.codigo).idEmpleado);
            // Both codes parse as numbers, and the next local code must be larger than the one
            // just used over INTERNET.
            Assert.True(long.Parse(modelo.obtenerCodigoEmpleado()) > long.Parse(remoto.codigo));
        }

        [Fact]
        public void copiasWebDeUsuarioYSucursal()
        {
            // Inside this block, saving a user must create a WEB copy, and the later edit must
            // reach that copy.
            BaseDatos.conParametros(() =>
            {
                var usuario = nuevoUsuario();
                var web = new UsuarioModelo { tipoConexion = TipoConexion.WEB };
                Assert.Equal(usuario.username, web.usuarioPorId(usuario.idUsuario).username);
                usuario.atiende = "R";
                // The second save of the same user goes with a Modificar movement.
                usuario.movimientoSucursal = new MovimientoSucursal { tipoMovimiento = TipoMovimiento.Modificar };
                new UsuarioModelo().guardar(usuario);
                Assert.Equal("R", web.usuarioPorId(usuario.idUsuario).atiende);
            }, Parametros.AFECTAR_INTERNET, Parametros.AFECTAR_INTERNET_USUARIOS);
            // Outside the block, a new user has no WEB copy.
            Assert.Null(new UsuarioModelo { tipoConexion = TipoConexion.WEB }.usuarioPorId(nuevoUsuario().idUsuario));

            BaseDatos.conParametros(() =>
            {
                var sucursal = new Sucursal { descripcion = unico("Web ") };
                long id = new SucursalModelo().guardar(sucursal);
                // The branch saved inside the block must appear in INTERNET with the same id and
                // description.
                Assert.Equal(1, sql("SELECT COUNT(*) FROM Sucursal WHERE idSucursal = " + id + " AND descripcion = '" + sucursal.descripcion + "'", TipoConexion.INTERNET));
            }, Parametros.AFECTAR_INTERNET, Parametros.AFECTAR_INTERNET_SUCURSALES);
        }

        [Fact]
        public void loginLlenaLaCacheSoloConCredencialesValidas()
        {
            long idSucursal = nuevaSucursal();
            var usuario = nuevoUsuario(idSucursal, "secreta");
            string clave = unico("PRUEBA_");
            // The parameter is inserted inactive with raw SQL and a unique key, then switched on
            // through the model.
            long idParametro = sql("INSERT INTO ParametroGeneral (clave, activo) VALUES ('" + clave + "', 0)");
            var parametros = new ParametroGeneralModelo();
            Assert.Contains(parametros.catalogo(), p => p.clave == clave && !p.activo);
            // actualizar returns the parameter's id, and the active list then includes its key.
            Assert.Equal(idParametro, parametros.actualizar(new ParametroGeneral { idParametroGeneral = idParametro, clave = clave, activo = true }));
            Assert.Contains(clave, parametros.parametrosActivos());

            var seguridad = new SeguridadModelo();
            try
            {
                // A known name in the cache shows that the failed attempts below leave it
                // untouched.
                UsuarioLoginCache.username = "anterior";
                // A blank password gives the missing-data message, a wrong one the
                // incorrect-credentials message, and the other login path returns false for an
                // empty password.
                Assert.Equal(Mensajes.ESPECIFICAR_USUARIO_PASSWORD, seguridad.login(usuario.username, " "));
                Assert.Equal(Mensajes.USUARIO_PASSWORD_INCORRECTO, seguridad.login(usuario.username, "otra"));
                Assert.False(new UsuarioModelo_().login(usuario.username, ""));
                Assert.Equal("anterior", UsuarioLoginCache.username);

                // A correct login returns null, meaning no message, and fills the cached username,
                // branch and active parameters.
                Assert.Null(seguridad.login(usuario.username, "secreta"));
                Assert.Equal(usuario.username, UsuarioLoginCache.username);
                Assert.Equal(idSucursal, UsuarioLoginCache.sucursalActual.idSucursal);
                Assert.Contains(clave, UsuarioLoginCache.parametrosActivos);
                // After these four attempts, three audit rows whose evento starts with the session
                // text and username are expected.
                Assert.Equal(3, sql("SELECT COUNT(*) FROM Auditoria WHERE evento LIKE 'Inicio de sesión [" + usuario.username + "]%'"));

                UsuarioLoginCache.username = "anterior";
                // The second login path also writes the username into the cache, and its password
                // change reports success.
                Assert.True(new UsuarioModelo_().login(usuario.username, "secreta"));
                Assert.Equal(usuario.username, UsuarioLoginCache.username);
                Assert.True(new UsuarioModelo_().cambiarpassword((int)usuario.idUsuario));
            }
            finally
            {
                // Switches the parameter off again and empties the cached list, so other tests do
                // not see it active.
                parametros.actualizar(new ParametroGeneral { idParametroGeneral = idParametro, clave = clave, activo = false });
                UsuarioLoginCache.parametrosActivos = new List<string>();
            }
        }

        [Fact]
        public void permisosMenusAutorizacionYValidacionDePassword()
        {
            var usuario = nuevoUsuario(0, "autoriza");
            var seguridad = new SeguridadModelo();
            string padre = unico("MENU");
            // B is inserted before A, yet the list comes back Altas, Bajas, so the result is
            // sorted, not in insertion order.
            sql("INSERT INTO Permiso (clave, descripcion, padre) VALUES ('B', 'Bajas', '" + padre + "'), ('A', 'Altas', '" + padre + "')");
            Assert.Equal(new[] { "Altas", "Bajas" }, seguridad.listaMenusPermisos(padre).Select(p => p.descripcion));

            seguridad.asignarPermiso(usuario.username, "CANCELAR");
            seguridad.asignarPermiso(usuario.username, "DESCUENTO");
            // Assigning and then removing DESCUENTO leaves only CANCELAR.
            seguridad.eliminarPermiso(usuario.username, "DESCUENTO");
            Assert.Equal(new[] { "CANCELAR" }, seguridad.obtenerPermisos(usuario.username));

            // autorizar returns null on success, SIN_PERMISO when the user lacks the key, and the
            // incorrect-credentials message for a wrong password.
            Assert.Null(seguridad.autorizar(usuario.username, "autoriza", "CANCELAR"));
            Assert.Equal(Mensajes.SIN_PERMISO, seguridad.autorizar(usuario.username, "autoriza", "DESCUENTO"));
            Assert.Equal(Mensajes.USUARIO_PASSWORD_INCORRECTO, seguridad.autorizar(usuario.username, "mal", "CANCELAR"));
            // validacionPassword returns null for the right password and the incorrect-credentials
            // message for a wrong one.
            Assert.Equal(new[] { null, Mensajes.USUARIO_PASSWORD_INCORRECTO },
                new[] { "autoriza", "mal" }.Select(clave => seguridad.validacionPassword(usuario.username, clave)));
        }

        [Fact]
        public void activarControlesMuestraSoloLosBotonesPermitidos()
        {
            var usuario = nuevoUsuario();
            var seguridad = new SeguridadModelo();
            seguridad.asignarPermiso(usuario.username, "VENTAS");
            // SALIR is marked always active, so it must show whatever permissions are passed.
            UsuarioLoginCache.listaMenuSiempreActivos = new List<string> { "SALIR" };
            // All five buttons start hidden; two carry VENTAS, and the last of them ends up nested
            // two panels deep.
            var botones = new[] { "VENTAS", "COMPRAS", "SALIR", "REPORTES", "VENTAS" }.Select(tag => new Button { Tag = tag, Visible = false }).ToArray();
            var anidado = new FlowLayoutPanel();
            anidado.Controls.Add(botones[4]);
            var interno = new FlowLayoutPanel();
            interno.Controls.AddRange(new Control[] { botones[3], anidado });
            var raiz = new Panel();
            raiz.Controls.AddRange(new Control[] { botones[0], botones[1], botones[2], interno });

            // With VENTAS granted, both VENTAS buttons show, the nested one too, so the walk goes
            // into child containers.
            seguridad.activarControles(raiz, seguridad.obtenerPermisos(usuario.username));
            Assert.Equal(new[] { true, false, true, false, true }, botones.Select(b => b.Visible));
            // An empty list hides the buttons the previous call showed, leaving only SALIR.
            seguridad.activarControles(raiz, new List<string>());
            Assert.Equal(new[] { false, false, true, false, false }, botones.Select(b => b.Visible));
        }

        [Fact]
        public void puestosAreasYEmpresasConCatalogoCombo()
        {
            var puestos = new PuestoModelo();
            var puesto = new Puesto { descripcion = unico("P ") };
            // Saving the same position object twice returns the same id.
            Assert.Equal(puestos.guardar(puesto), puestos.guardar(puesto));
            Assert.Contains(puestos.catalogo(), p => p.descripcion == puesto.descripcion);
            // With the flag true the catalogue starts with a "SELECCIONE" entry.
            Assert.Equal("SELECCIONE", puestos.catalogo(true).First().descripcion);

            var empresas = new EmpresaModelo();
            int idEmpresa = empresas.guardar(new Empresa { descripcion = unico("Empresa ") });
            Assert.Contains(empresas.catalogo(), e => e.idEmpresa == idEmpresa);
            Assert.Equal("SELECCIONE", empresas.catalogo(true).First().descripcion);

            var areas = new AreaModelo();
            var area = new Area { descripcion = unico("Área ") };
            long idArea = areas.guardar(area);
            long otraArea = areas.guardar(new Area { descripcion = unico("Área ") });
            Assert.Contains(areas.catalogo(), a => a.idArea == idArea);
            Assert.Equal("SELECCIONE", areas.catalogo(true).First().descripcion);

            // The employee starts in idArea.
            long idEmpleado = nuevoEmpleado(0, idArea).idEmpleado;
            // Each call with the last argument false affects one row; afterwards only idArea is
            // still listed as assigned.
            Assert.Equal(1, areas.agregarQuitarArea(false, idEmpleado, otraArea, false));
            Assert.Equal(1, areas.agregarQuitarArea(true, idEmpleado, otraArea, false));
            Assert.Equal(idArea, Assert.Single(areas.empleadoAreas(idEmpleado, false, true)).idArea);
            // The full list marks which areas the employee holds: idArea true, otraArea false.
            var todas = areas.empleadoAreas(idEmpleado, false, false).ToList();
            Assert.True(todas.Single(a => a.idArea == idArea).asignada);
            Assert.False(todas.Single(a => a.idArea == otraArea).asignada);
            // With the last argument left at its default, otraArea becomes the single assigned
            // area.
            areas.agregarQuitarArea(true, idEmpleado, otraArea);
            Assert.Equal(otraArea, Assert.Single(areas.empleadoAreas(idEmpleado, false, true)).idArea);
        }

        [Fact]
        public void configuracionDeEquipoCorreosSucursalEImpresion()
        {
            var configuracion = new ConfiguracionModelo();
            // The equipment is named after this machine, and the reads below take no name yet find
            // it.
            var equipo = new TipoEquipo { nombreEquipo = Environment.MachineName, tipo = "CAJA" };
            int idEquipo = configuracion.guardarTipoEquipo(equipo);
            Assert.Equal(idEquipo, configuracion.obtenerTipoEquipo().idTipoEquipo);
            equipo.tipo = "SERVIDOR";
            // Saving again with tipo SERVIDOR returns the same id, and the server lookup then
            // finds that row.
            Assert.Equal(idEquipo, configuracion.guardarTipoEquipo(equipo));
            Assert.Equal(idEquipo, configuracion.obtenerServidor().idTipoEquipo);

            long idSucursal = nuevaSucursal();
            string codigo = unico("SMTP");
            sql("INSERT INTO ConfiguracionCorreo (codigo, puerto) VALUES ('" + codigo + "', 587)");
            // Both addresses go in with one INSERT and come back in that order.
            sql("INSERT INTO CorreoSucursal (idSucursal, correo) VALUES (" + idSucursal + ", 'x@b.mx'), (" + idSucursal + ", 'y@b.mx')");
            Assert.Equal(587, configuracion.configuracionCorreo(codigo).puerto);
            Assert.Equal(new[] { "x@b.mx", "y@b.mx" }, configuracion.correosSucursal(idSucursal).Select(c => c.correo));

            var sucursales = new ConfiguracionSucursalModelo();
            var valor = new ConfiguracionSucursal { codigo = codigo, idSucursal = idSucursal, valor = "1" };
            long idValor = sucursales.guardar(valor);
            valor.valor = "2";
            // Saving the same code and branch again returns the same id and replaces the value.
            Assert.Equal(idValor, sucursales.guardar(valor));
            Assert.Equal("2", sucursales.obtenerConfiguracionPorId(codigo, idSucursal).valor);

            sql("INSERT INTO ImpresionSucursal (idSucursal, encabezado) VALUES (" + idSucursal + ", 'Encabezado')");
            var impresion = new ImpresionSucursalModelo();
            var datos = impresion.datosImpresionSucursal(idSucursal);
            datos.pie = "Gracias";
            // actualizar returns the row's id, and a fresh read shows the new footer.
            Assert.Equal(datos.idImpresionSucursal, impresion.actualizar(datos));
            Assert.Equal("Gracias", impresion.datosImpresionSucursal(idSucursal).pie);

            var impresoras = new ConfiguracionImpresorasModelo();
            string nombreEquipo = unico("PC");
            var ticket = new ConfiguracionImpresoras { nombreEquipo = nombreEquipo, elementoImpresion = "TICKET", impresora = "EPSON" };
            int idTicket = impresoras.guardar(ticket);
            ticket.impresora = "ZEBRA";
            // Saving again for the same machine and element changes the printer instead of adding
            // a row.
            Assert.Equal(idTicket, impresoras.guardar(ticket));
            Assert.Equal("ZEBRA", Assert.Single(impresoras.impresorasEquipo(nombreEquipo)).impresora);
            // Deleting under a different element returns false and keeps the row; the matching
            // element removes it.
            Assert.False(impresoras.eliminiarImpresora(idTicket, "FACTURA"));
            Assert.True(impresoras.eliminiarImpresora(idTicket, "TICKET"));
            Assert.Empty(impresoras.impresorasEquipo(nombreEquipo));
        }
    }
}
