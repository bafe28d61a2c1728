namespace Common.Entities
{
    public class SolicitudCancelacion
    {
        public int idSolicitudCancelacion { get; set; }
    }
}
