/*
 * Row with an idFolioRojo, the Elemento kind and its id, an int folio, and the creating user and
 * date.
 */
using System;
using Common.ValueObjects;

namespace Common.Objetos
{
    public class NotificacionDTO
    {
        public long idFolioRojo { get; set; }
        public Elemento elemento { get; set; }
        public long idElemento { get; set; }
        public int folio { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
