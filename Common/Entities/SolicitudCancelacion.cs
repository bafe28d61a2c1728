namespace Common.Entities
{
    public class SolicitudCancelacion
    {
        public long idSolicitudCancelacion { get; set; }
    }
}
