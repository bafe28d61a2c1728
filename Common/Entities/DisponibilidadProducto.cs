/*
 * Data-only row: an id, a description and an activo flag that starts false.
 */
namespace Common.Entities
{
    public class DisponibilidadProducto
    {
        public long idDisponibilidadProducto { get; set; }
        public string descripcion { get; set; }
        public bool activo { get; set; }
    }
}
