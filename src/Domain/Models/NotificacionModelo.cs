/*
 * Saves notifications and cancellation requests and reads them back. Inserting a new notification
 * also triggers a payment on its remisión through RemisionModelo, always on the remote connection.
 * Updates of notifications and all cancellation-request writes only touch the repository.
 * Notification reads take a date and a list of types and pass no connection type.
 */
namespace Domain.Models
{
    using Common.Entities;
    using Common.ValueObjects;
    using System;
    using System.Collections.Generic;
    public class NotificacionModelo : ModoConexion
    {
        private DataAccess.Contracts.IRepositorioNotificacion repositorioNotificacion;

        public NotificacionModelo()
        {
            repositorioNotificacion = new DataAccess.Repositories.RepositorioNotificacion();
        }
        public long guardar(Notificacion notificacion)
        {
            long idNotificacion = 0;

            // idNotificacion 0 inserts; any other id updates.
            if (notificacion.idNotificacion == 0)
            {
                idNotificacion = repositorioNotificacion.entityAdd(notificacion, this.tipoConexion);
                // The payment runs only when the insert reported a positive id.
                if (idNotificacion > 0)
                {
                    RemisionModelo remisionModelo = new RemisionModelo();
                    // The payment is forced to the remote connection whatever this instance's
                    // tipoConexion is.
                    remisionModelo.tipoConexion = TipoConexion.remota;
                    // remision and its sucursal must be non-null here. The payment is tagged with
                    // Elemento.remision and TipoElemento.notificacion, and the final argument is
                    // false.
                    remisionModelo.pagar(notificacion.remision.idRemision, notificacion.usuarioCreacion, notificacion.remision.sucursal.idSucursal, notificacion.remision.estatus, Elemento.remision, TipoElemento.notificacion, false);
                }
            }
            else
            {
                // An update never triggers the payment again.
                idNotificacion = repositorioNotificacion.entityUpdate(notificacion, this.tipoConexion);
            }

            return idNotificacion;
        }

        public IEnumerable<Notificacion> notificaciones(DateTime fechaActual, List<TipoNotificacion> tipos)
        {
            return repositorioNotificacion.notificaciones(fechaActual, tipos);
        }

        public int guardarSolicitudCancelacion(SolicitudCancelacion solicitudCancelacion)
        {
            // idSolicitudCancelacion 0 inserts; any other id updates.
            if (solicitudCancelacion.idSolicitudCancelacion == 0)
            {
                return repositorioNotificacion.guardarSolicitudCancelacion(solicitudCancelacion, this.tipoConexion);
            }
            else
            {
                return repositorioNotificacion.actualizarSolicitudCancelacion(solicitudCancelacion, this.tipoConexion);
            }
        }
        public List<SolicitudCancelacion> listaSolicitudesCancelacion()
        {
            return repositorioNotificacion.listaSolicitudesCancelacion(this.tipoConexion);
        }
        /// <summary>
        /// Looks up the cancellation request for one element kind and id.
        /// </summary>
        public SolicitudCancelacion obtenerSolicitudCancelacion(Elemento elemento, long idElemento)
        {
            return repositorioNotificacion.obtenerSolicitudCancelacion(elemento, idElemento, this.tipoConexion);
        }
    }
}
