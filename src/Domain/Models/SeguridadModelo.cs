/*
 * Handles login, permission lookup and the on-screen enabling of menu controls. login validates
 * input, asks the repository and audits the attempt through AuditoriaModelo. activarControles
 * walks a Windows Forms control tree and shows or hides each tagged control according to
 * UsuarioLoginCache.listaMenuSiempreActivos and the given permission list. The remaining methods
 * pass through to the security repository, some with the inherited connection type.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Common.Cache;
using Common.Entities;
using DataAccess.Contracts;
using DataAccess.Repositories;

namespace Domain.Models
{
    public class SeguridadModelo : ModoConexion
    {

        private IRepositorioSeguridad repositorioSeguridad;

        public SeguridadModelo()
        {
            repositorioSeguridad = new RepositorioSeguridad();
        }

        /// <summary>
        /// Returns null when the repository returns null, otherwise a message: the repository's
        /// text, the blank-input message, or the general error plus the exception text. usuario and
        /// password must be non-null, because Trim is called on them.
        /// </summary>
        public string login(string usuario, string password)
        {
            AuditoriaModelo auditoriaModelo = new AuditoriaModelo();
            string mensaje = null;
            if (usuario.Trim().Length == 0 || password.Trim().Length == 0)
            {
                mensaje = Mensajes.ESPECIFICAR_USUARIO_PASSWORD;
            }
            else
            {
                try
                {
                    string login = repositorioSeguridad.login(usuario, password);
                    if (login != null)
                        mensaje = login;
                }
                catch (Exception ex)
                {
                    mensaje = Mensajes.ERROR_GENERAL_LOGIN + " " + ex.Message;
                }
            }
            // Every outcome is audited except the one whose message equals Mensajes.CONEXION; a
            // null message concatenates as empty text.
            if (mensaje == null || (!mensaje.Equals(Mensajes.CONEXION)))
                auditoriaModelo.guardar(null, "Inicio de sesión [" + usuario + "] " + mensaje, "");

            return mensaje;
        }

        /// <summary>
        /// Only direct children of controlPadre are examined here, and type checks compare exact
        /// types, so controls whose exact type is not Panel, FlowLayoutPanel or Button are left
        /// untouched.
        /// </summary>
        public void activarControles(Control controlPadre, List<string> listaPermisos)
        {
            foreach (Control control in controlPadre.Controls)
            {
                if (typeof(Panel) == control.GetType() || typeof(FlowLayoutPanel) == control.GetType())
                {
                    // The cast works for both tested types because FlowLayoutPanel derives from
                    // Panel.
                    Panel panel = (Panel)control;
                    foreach (Control control2 in panel.Controls)
                    {
                        if (typeof(FlowLayoutPanel) == control2.GetType())
                        {
                            Panel panel2 = (Panel)control2;
                            // A nested FlowLayoutPanel is handled by recursion, so its own
                            // children follow the same rules; any other child, including a plain
                            // Panel, is treated as a single tagged control.
                            activarControles(panel2, listaPermisos);
                        }
                        else
                        {
                            if (control2.Tag != null)
                            {
                                string tag = control2.Tag.ToString();
                                // Rule for tagged controls: always-active tags stay visible;
                                // otherwise a null or empty permission list hides the control, and
                                // a non-empty list shows it only when it contains the tag.
                                // Untagged controls keep their current visibility.
                                if (UsuarioLoginCache.listaMenuSiempreActivos.Contains(tag))
                                {
                                    control2.Visible = true;
                                }
                                else
                                {
                                    if (listaPermisos == null || listaPermisos.Count() == 0)
                                    {
                                        control2.Visible = false;
                                    }
                                    else
                                        control2.Visible = listaPermisos.Contains(tag);
                                }
                            }
                        }
                    }
                }
                // Top-level buttons follow the same visibility rule as controls inside panels.
                if (typeof(Button) == control.GetType())
                {
                    if (control.Tag != null)
                    {
                        string tag = control.Tag.ToString();
                        if (UsuarioLoginCache.listaMenuSiempreActivos.Contains(tag))
                        {
                            control.Visible = true;
                        }
                        else
                        {
                            if (listaPermisos == null || listaPermisos.Count() == 0)
                            {
                                control.Visible = false;
                                continue;
                            }
                            control.Visible = listaPermisos.Contains(tag);
                        }
                    }
                }
            }
        }

        public IEnumerable<Permiso> listaMenusPermisos(string padre)
        {
            return repositorioSeguridad.listaMenusPermisos(padre);
        }

        public List<string> obtenerPermisos(string username)
        {
            return repositorioSeguridad.obtenerPermisos(username,tipoConexion);
        }

        public void asignarPermiso(string usuario, string permiso)
        {
            repositorioSeguridad.asignarPermiso(usuario,permiso);
        }

        public void eliminarPermiso(string usuario, string permiso)
        {
            repositorioSeguridad.eliminarPermiso(usuario, permiso);
        }

        public string autorizar(string usuario, string password, string permisoValidar)
        {
            return repositorioSeguridad.autorizar(usuario, password, permisoValidar);
        }

        /// <summary>
        /// Returns the user's sucursales using the inherited connection, as obtenerPermisos does;
        /// the other pass-through methods send no connection type.
        /// </summary>
        public List<String> obtenerSucursales(string usuario)
        {
            return repositorioSeguridad.obtenerSucursales(usuario,tipoConexion);
        }

        public string validacionPassword(string usuario, string password)
        {
            return repositorioSeguridad.validacionPassword(usuario, password);
        }
    }
}
