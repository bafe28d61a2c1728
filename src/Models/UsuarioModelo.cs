/*
 * Loads and saves users through a user repository, using the connection type held by the inherited
 * base class. Saving chooses insert or update by whether the id is zero. When two active login
 * parameters are both present, it also repeats the write on the web connection. It then records a
 * branch movement for the user. Loading by id adds the user's permissions and branches from the
 * security model, and the download path reuses that lookup so it does not insert a user that
 * already exists.
 */
using Common.Cache;
using Common.Entities;
using Common.Enums;
using Common.ValueObjects;
using DataAccess.Contracts;
using DataAccess.Repositories;
using Domain.Views;
using System;
using System.Collections.Generic;

namespace Domain
{
    /// <summary>
    /// model
    /// </summary>
    public class UsuarioModelo : Models.ModoConexion
    {

        /// <summary>
        /// Created in the constructor; every method in this class goes through it.
        /// </summary>
        private IRepositorioUsuario repositorioUsuario;

        /// <summary>
        /// Constructor
        /// </summary>
        public UsuarioModelo()
        {
            repositorioUsuario = new RepositorioUsuario();
        }

        /// <summary>
        /// Guarda
        /// </summary>
        /// <param name="usuario"></param>
        /// <returns></returns>
        public long guardar(Usuario usuario)
        {
            long idUsuario = 0;
		

			
			// An id of zero marks a new user and any other value an existing one to update; for
			// new users usuario.empleado must be non-null, since its idEmpleado is read.
			if (usuario.idUsuario == 0)
            {
				//Se asigna el empleado que esta en el mismo cliente
				Models.EmpleadoModelo modeloEmpleado = new Models.EmpleadoModelo();
				Empleado empleado = modeloEmpleado.empleadoPorId(usuario.empleado.idEmpleado);
				if (empleado != null)
				{
					// Replaces the passed employee with the full record when the lookup finds one;
					// otherwise the passed employee is kept as is.
					usuario.empleado = empleado;
				}

				// The returned id comes from this connection; the web copy below writes the same
				// object but its result is discarded.
				idUsuario = repositorioUsuario.entityAdd(usuario, tipoConexion);

				// Both parameters must be active for the web copy; either one alone skips it.
				if (UsuarioLoginCache.parametrosActivos.Contains(Common.Objetos.Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Common.Objetos.Parametros.AFECTAR_INTERNET_USUARIOS))
				{
					repositorioUsuario.entityAdd(usuario, TipoConexion.WEB);
				}
			}
            else
            {
                idUsuario = repositorioUsuario.entityUpdate(usuario, tipoConexion);
				if (UsuarioLoginCache.parametrosActivos.Contains(Common.Objetos.Parametros.AFECTAR_INTERNET) && UsuarioLoginCache.parametrosActivos.Contains(Common.Objetos.Parametros.AFECTAR_INTERNET_USUARIOS))
				{
					repositorioUsuario.entityUpdate(usuario, TipoConexion.WEB);
				}
			}

			// The value returned by the repository is written into the user before it becomes the
			// movement's entity id.
			usuario.idUsuario = idUsuario;

			//Guarda el movimiento del usuario
			usuario.movimientoSucursal.idEntidad = usuario.idUsuario;
			Models.MovimientoSucursalModelo modeloMovimientoSucursal = new Models.MovimientoSucursalModelo();
			// usuario.movimientoSucursal must be non-null; its entity id is set just above.
			modeloMovimientoSucursal.guardar(usuario.movimientoSucursal);

			return idUsuario;
        }

        public IEnumerable<Usuario> catalogo()
        {
            return repositorioUsuario.entityList();
        }

        public Usuario usuarioPorId(long idUsuario)
        {
            Usuario usuario = repositorioUsuario.usuarioPorId(idUsuario, tipoConexion);

            if (usuario != null)
            {
                //Se obtienen los permisos y sus sucursales
                Models.SeguridadModelo modeloSeguridad = new Models.SeguridadModelo();
                // Permissions and branches are read on the same connection as the user itself,
                // keyed by username rather than id.
                modeloSeguridad.tipoConexion = tipoConexion;
                usuario.permisos = modeloSeguridad.obtenerPermisos(usuario.username);
                usuario.sucursales = modeloSeguridad.obtenerSucursales(usuario.username);
                
            }

            return usuario;
        }

        public void guardaMigradoDescargado(Usuario usuario, TipoMovimiento tipoMovimiento)
        {
            // Only ALTA inserts, and only when no user with that id is found; every other movement
            // type goes to update.
            if (tipoMovimiento == TipoMovimiento.ALTA)
            {
                // Se valida si ya existe
                if (!validaExistente(usuario.idUsuario))
                {
                    repositorioUsuario.entityAdd(usuario, tipoConexion);
                }
            }
            else
            {
                repositorioUsuario.entityUpdate(usuario, tipoConexion);
            }

            //Guarda el movimiento del usuario
            Models.MovimientoSucursalModelo modeloMovimientoSucursal = new Models.MovimientoSucursalModelo();
            // Movements still pending sync are written to the SCRIPT connection and all others to
            // WEB, independent of this model's own connection.
            modeloMovimientoSucursal.tipoConexion = usuario.movimientoSucursal.estatus == (long)EEstatusMovimiento.ESTATUS_POR_SINCRONIZAR ? TipoConexion.SCRIPT : TipoConexion.WEB;
            modeloMovimientoSucursal.guardar(usuario.movimientoSucursal);
        }

        private bool validaExistente (long idUsuario)
        {
            // Uses the full lookup, so permissions and branches are loaded even though only
            // whether the result is null matters here.
            Usuario usuarioExistente = usuarioPorId(idUsuario);

            if (usuarioExistente == null)
            {
                return false;
            
            }

            return true;
        }

        /// <summary>
        /// Vendedores
        /// </summary>
        public IEnumerable<string> usuariosPorPuesto(List<int> puestos, bool esCombo)
        {
            return repositorioUsuario.usuariosPorPuesto(puestos, esCombo);
        }

		/// <summary>
		/// Actualizar password
		/// </summary>
		/// <param name="idUsuario">Id del usuario</param>
		/// <param name="password">password del usuario</param>
		public bool actualizarPassword(long idUsuario, string password)
		{
			return repositorioUsuario.actualizarPassword(idUsuario, password);
		}
		/// <summary>
		/// Actualizar el campo de atiende del usuario
		/// </summary>
		/// <param name="idUsuario">Id del usuario</param>
		/// <param name="atiende">(A=ACTUAL, R=RESTO)</param>
		public bool actualizarAtiende(long idUsuario, string atiende)
		{
			return repositorioUsuario.actualizarAtiende(idUsuario, atiende);
		}
	}
}
