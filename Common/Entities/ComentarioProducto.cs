/*
 * Data-only row: comment text for a product id, with the author usuario and a fecha.
 */
using System;

namespace Common.Entities
{
    public class ComentarioProducto
    {
        public long idComentarioProducto { get; set; }
        public long idProducto { get; set; }
        public string comentario { get; set; }
        public string usuario { get; set; }
        public DateTime fecha { get; set; }
    }
}
