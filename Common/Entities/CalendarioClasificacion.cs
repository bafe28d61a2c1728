using Common.ValueObjects;

namespace Common.Entities
{
    public class CalendarioClasificacion
    {
        public long idCalendarioClasificacion { get; set; }
        public OpcionesReporte opcion { get; set; }
    }
}
