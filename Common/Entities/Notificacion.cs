namespace Common.Entities
{
    public class Notificacion
    {
        public long idNotificacion { get; set; }
        public Remision remision { get; set; }
        public string usuarioCreacion { get; set; }
    }
}
