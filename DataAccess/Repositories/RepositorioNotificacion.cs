/*
 * Stores and reads notifications and cancellation requests through the shared repository base
 * methods. The save and update calls pass their entity and the connection type straight through,
 * and the cancellation-request variants narrow the long result to int. The reads return
 * cancellation requests newest first, today's notifications of chosen types, or the latest request
 * for one element.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Repositories
{
    public class RepositorioNotificacion : RepositorioBase, IRepositorioNotificacion
    {
        public int actualizarSolicitudCancelacion(SolicitudCancelacion solicitudCancelacion, TipoConexion tipoConexion)
        {
            return (int)actualizar(solicitudCancelacion, tipoConexion);
        }

        public long entityAdd(Notificacion notificacion, TipoConexion tipoConexion)
        {
            return agregar(notificacion, tipoConexion);
        }

        public long entityUpdate(Notificacion notificacion, TipoConexion tipoConexion)
        {
            return actualizar(notificacion, tipoConexion);
        }

        public int guardarSolicitudCancelacion(SolicitudCancelacion solicitudCancelacion, TipoConexion tipoConexion)
        {
            return (int)agregar(solicitudCancelacion, tipoConexion);
        }

        public List<SolicitudCancelacion> listaSolicitudesCancelacion(TipoConexion tipoConexion)
        {
            return leer<SolicitudCancelacion>("SELECT * FROM SolicitudCancelacion ORDER BY fechaCreacion DESC", null, tipoConexion);
        }

        public IEnumerable<Notificacion> notificaciones(DateTime fechaActual, List<TipoNotificacion> tipos)
        {
            // Only the date part of fecha is compared, so every notification during the day of
            // fechaActual matches whatever its time. The enum list is sent as ints for the IN
            // clause. This query always runs on the LOCAL connection.
            return leer<Notificacion>("SELECT * FROM Notificacion WHERE DATE(fecha) = DATE(@fechaActual) AND tipo IN @tipos ORDER BY fecha",
                new { fechaActual, tipos = tipos.Select(t => (int)t) }, TipoConexion.LOCAL);
        }

        public SolicitudCancelacion obtenerSolicitudCancelacion(Elemento elemento, long idElemento, TipoConexion tipoConexion)
        {
            // Several requests may exist for the same elemento and idElemento; ordering by id
            // descending makes the first row the most recently inserted request. The result is
            // null when none exists.
            return leerPrimero<SolicitudCancelacion>("SELECT * FROM SolicitudCancelacion WHERE elemento = @elemento AND idElemento = @idElemento ORDER BY idSolicitudCancelacion DESC",
                new { elemento, idElemento }, tipoConexion);
        }
    }
}
