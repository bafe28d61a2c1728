namespace Common.Entities
{
    public class CalendarioClasificacion
    {
        public long idCalendarioClasificacion { get; set; }
        public string opcion { get; set; }
    }
}
