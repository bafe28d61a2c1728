/*
 * Saves and reads employees by coordinating the person, area, branch-movement and employee models
 * and repositories, with the logged-in user, branch and active parameters read from
 * UsuarioLoginCache. A save stores the person first, then writes the employee on the inherited
 * tipoConexion, mirrors it to INTERNET when two parameters allow it, records a MovimientoSucursal
 * and links the area. Reads replace the employee's person with the full person record. Status
 * changes and migrated or downloaded employees also leave MovimientoSucursal entries.
 */
using System;
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.Enums;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using Common.Objetos;
using Common.Cache;

namespace Domain.Models
{
    public class EmpleadoModelo : ModoConexion
    {
        IRepositorioEmpleado repositorioEmpleado;

        public EmpleadoModelo()
        {
            repositorioEmpleado = new RepositorioEmpleado();
        }

        /// <summary>
        /// Returns the employee id, or 0 when the person save returned 0 or the employee write
        /// returned a non-positive id. When the person save returns 0, nothing else is written.
        /// </summary>
        public long guardar(Empleado empleado)
        {
            long empleadoId = 0;
            PersonaModelo personaModelo = new PersonaModelo();
            AreaModelo areaModelo = new AreaModelo();
            // The person is stored first, so the employee write sees the person id that the save
            // returned.
            empleado.persona.idPersona = personaModelo.guardar(empleado.persona);
            if (empleado.persona.idPersona != 0)
            {
                if (empleado.idEmpleado == 0)
                {
                    // The id from the configured connection is kept; the return value of the
                    // mirrored INTERNET insert is discarded.
                    empleado.idEmpleado = repositorioEmpleado.entityAdd(empleado, tipoConexion);
                    // Mirroring needs both AFECTAR_INTERNET and AFECTAR_INTERNET_EMPLEADOS among
                    // the cached active parameters; with only one of them, the write stays on
                    // tipoConexion.
                    if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET)
                        && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_EMPLEADOS))
                    {
                        repositorioEmpleado.entityAdd(empleado, TipoConexion.INTERNET);
                    }
                }
                else
                {
                    empleado.idEmpleado = repositorioEmpleado.entityUpdate(empleado, tipoConexion);
                    if (UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET)
                        && UsuarioLoginCache.parametrosActivos.Contains(Parametros.AFECTAR_INTERNET_EMPLEADOS))
                    {
                        repositorioEmpleado.entityUpdate(empleado, TipoConexion.INTERNET);
                    }
                }

                // The branch movement is tied to the id just returned and is saved whatever that
                // id is.
                empleado.movimientoSucursal.idEntidad = empleado.idEmpleado;

                new MovimientoSucursalModelo().guardar(empleado.movimientoSucursal);

                // agregarQuitarArea runs with true for this employee and the entity's area only
                // when the employee id is positive.
                if (empleado.idEmpleado > 0)
                {
                    areaModelo.agregarQuitarArea(true, empleado.idEmpleado, empleado.area.idArea);
                    empleadoId = empleado.idEmpleado;
                }

            }
            return empleadoId;
        }

        public IEnumerable<CatalogoEmpleado> catalogo(long idSucursal)
        {
            return repositorioEmpleado.catalogo(idSucursal, tipoConexion);
        }

        /// <summary>
        /// Returns null when the repository finds nothing. Otherwise the person on the employee is
        /// replaced by the full record that PersonaModelo loads by its idPersona.
        /// </summary>
        public Empleado empleadoPorId(long idEmpleado)
        {
            Empleado empleado = repositorioEmpleado.empleadoPorId(idEmpleado, tipoConexion);
            if (empleado != null)
            {
                PersonaModelo personaModelo = new PersonaModelo();
                empleado.persona = personaModelo.personaPorId(empleado.persona.idPersona);
            }
            return empleado;
        }

        /// <summary>
        /// Busca los empleados por puesto
        /// </summary>
        /// <param name="puesto"></param>
        /// <param name="esCombo"></param>
        /// <returns></returns>
        public IEnumerable<CatalogoChofer> catalogoEmpleadosPorPuesto(Puesto puesto, bool esCombo)
        {
            return repositorioEmpleado.catalogoEmpleadosPorPuesto(puesto, esCombo, tipoConexion);
        }

        public IEnumerable<CatalogoChofer> catalogoEmpleadosPorPuesto(List<int> puestos, bool esCombo)
        {
            return repositorioEmpleado.catalogoEmpleadosPorPuesto(puestos, esCombo, tipoConexion);
        }

        /// <summary>
        /// For AGREGAR, the insert is skipped when validaExistente already finds the id on
        /// tipoConexion, so a repeated download does not insert it again; every other movement type
        /// updates.
        /// </summary>
        public void guardaMigradoDescargado(Empleado empleado, TipoMovimiento tipoMovimiento)
        {
            if (tipoMovimiento.Equals(TipoMovimiento.AGREGAR))
            {
                if (!validaExistente(empleado.idEmpleado))
                {
                    repositorioEmpleado.entityAdd(empleado, tipoConexion);
                }
            }
            else
            {
                repositorioEmpleado.entityUpdate(empleado, tipoConexion);
            }

            MovimientoSucursalModelo movimientoSucursalModelo = new MovimientoSucursalModelo();
            // Movements still marked ESTATUS_POR_SINCRONIZAR are stored on LOCAL, and any other
            // status sends them to INTERNET, independent of this model's tipoConexion.
            movimientoSucursalModelo.tipoConexion = empleado.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR
                                                        ? TipoConexion.LOCAL
                                                        : TipoConexion.INTERNET;
            movimientoSucursalModelo.guardar(empleado.movimientoSucursal);
        }

        /// <summary>
        /// True when empleadoPorId returns a non-null employee on the current connection.
        /// </summary>
        private bool validaExistente(long idEmpleado)
        {
            Empleado empleado = repositorioEmpleado.empleadoPorId(idEmpleado, tipoConexion);
            if (empleado == null)
                return false;
            else
                return true;
        }

        public Empleado buscarEmpleadoPorCodigo(string codigoInterno)
        {
            return repositorioEmpleado.buscarEmpleadoPorCodigo(codigoInterno, tipoConexion);
        }

        /// <summary>
        /// The branch movement is recorded only when the repository reports that the status change
        /// succeeded; that boolean is returned unchanged.
        /// </summary>
        public bool cambiarEstatusEmpleado(long idEmpleado, string codigoModelo, EstatusEmpleado estatus, string origen)
        {
            var resultado = repositorioEmpleado.cambiarEstatusEmpleado(idEmpleado, estatus, tipoConexion);
            if (resultado)
            {
                MovimientoSucursal movimientoSucursal = movimientoSucursalInicializar(idEmpleado,
                    codigoModelo, estatus, origen);

                new MovimientoSucursalModelo().guardar(movimientoSucursal);
            }
            return resultado;
        }

        /// <summary>
        /// Builds an INDIVIDUAL, MODIFICAR movement stamped with the cached user, the cached branch
        /// and the current time. codigoModelo must be numeric text, because int.Parse throws
        /// FormatException otherwise. The enum name is formatted into the description, giving
        /// "Cambio de estatus a &lt;name&gt; desde proceso de &lt;origen&gt;".
        /// </summary>
        private MovimientoSucursal movimientoSucursalInicializar(long idEntidad, string codigoModelo,
                                                                EstatusEmpleado estatus, string origen)
        {
            MovimientoSucursal movimientoSucursal = new MovimientoSucursal();
            movimientoSucursal.modoMovimiento = ModoMovimiento.INDIVIDUAL;
            movimientoSucursal.fechaModificacion = DateTime.Now;
            movimientoSucursal.usuarioModificacion = UsuarioLoginCache.username;
            movimientoSucursal.usuarioCreacion = UsuarioLoginCache.username;
            movimientoSucursal.fechaCreacion = DateTime.Now;
            movimientoSucursal.codigoModelo = int.Parse(codigoModelo);
            movimientoSucursal.idEntidad = idEntidad;
            movimientoSucursal.idSucursalOrigen = UsuarioLoginCache.sucursalActual.idSucursal;
            movimientoSucursal.tipoMovimiento = TipoMovimiento.MODIFICAR;
            movimientoSucursal.descripcion = string.Format("Cambio de estatus a {0} desde proceso de {1}", estatus, origen);
            return movimientoSucursal;
        }

        /// <summary>
        /// Always queries INTERNET, regardless of tipoConexion.
        /// </summary>
        public string obtenerCodigoEmpleado()
        {
            return repositorioEmpleado.obtenerCodigoEmpleado(TipoConexion.INTERNET);
        }

        /// <summary>
        /// Always queries LOCAL, regardless of tipoConexion.
        /// </summary>
        public string obtenerBuscarClavePersonal(string clavePersonal)
        {
            return repositorioEmpleado.obtenerBuscarClavePersonal(clavePersonal, TipoConexion.LOCAL);
        }
    }
}
