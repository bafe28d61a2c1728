/*
 * Record tying a folio number to an Elemento, held both as the value object and as idElemento,
 * with creation user and date.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class FolioRojo
    {
        public long idFolioRojo { get; set; }
        public int folio { get; set; }
        public Elemento elemento { get; set; }
        public long idElemento { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
