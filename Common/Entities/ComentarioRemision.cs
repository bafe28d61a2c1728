/*
 * Data-only row: comment text for a remision id, tagged with an Elemento value and the creation
 * user and date.
 */
using Common.ValueObjects;
using System;

namespace Common.Entities
{
    public class ComentarioRemision
    {
        public long idComentarioRemision { get; set; }
        public long idRemision { get; set; }
        public Elemento elemento { get; set; }
        public string comentario { get; set; }
        public string usuarioCreacion { get; set; }
        public DateTime fechaCreacion { get; set; }
    }
}
