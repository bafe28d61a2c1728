namespace Common.Entities
{
    public class DisponibilidadProducto
    {
        public long idDisponibilidadProducto { get; set; }
    }
}
