namespace Common.Entities
{
    public class Notificacion
    {
        public int idNotificacion { get; set; }
        public Remision remision { get; set; }
        public string usuarioCreacion { get; set; }
    }
}
