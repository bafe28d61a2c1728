/*
 * Defines access to Notificacion records and SolicitudCancelacion requests. Every member except
 * notificaciones takes a TipoConexion.
 */
using System;
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioNotificacion
    {
        int actualizarSolicitudCancelacion(SolicitudCancelacion solicitudCancelacion, TipoConexion tipoConexion);
        long entityAdd(Notificacion notificacion, TipoConexion tipoConexion);
        long entityUpdate(Notificacion notificacion, TipoConexion tipoConexion);
        int guardarSolicitudCancelacion(SolicitudCancelacion solicitudCancelacion, TipoConexion tipoConexion);
        List<SolicitudCancelacion> listaSolicitudesCancelacion(TipoConexion tipoConexion);
        /// <summary>
        /// Takes a list of TipoNotificacion values together with the date, and returns an
        /// IEnumerable rather than a List.
        /// </summary>
        IEnumerable<Notificacion> notificaciones(DateTime fechaActual, List<TipoNotificacion> tipos);
        /// <summary>
        /// Takes an Elemento value together with idElemento, so the same id can be passed with
        /// different Elemento values.
        /// </summary>
        SolicitudCancelacion obtenerSolicitudCancelacion(Elemento elemento, long idElemento, TipoConexion tipoConexion);
    }
}
