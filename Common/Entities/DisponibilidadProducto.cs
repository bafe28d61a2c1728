namespace Common.Entities
{
    public class DisponibilidadProducto
    {
        public int idDisponibilidadProducto { get; set; }
    }
}
