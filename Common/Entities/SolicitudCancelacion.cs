/*
 * Cancellation request for an Elemento, held as value and idElemento, with reason, authorized flag
 * and creation user and date.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class SolicitudCancelacion
    {
        public long idSolicitudCancelacion { get; set; }
        public Elemento elemento { get; set; }
        public long idElemento { get; set; }
        public string motivo { get; set; }
        public bool autorizada { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
