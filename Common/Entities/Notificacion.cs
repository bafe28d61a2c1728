/*
 * Notification about a Remision: type, message text, timestamp and the creating user.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class Notificacion
    {
        public long idNotificacion { get; set; }
        public Remision remision { get; set; }
        public string usuarioCreacion { get; set; }
        public TipoNotificacion tipo { get; set; }
        public string mensaje { get; set; }
        public DateTime fecha { get; set; }
    }
}
