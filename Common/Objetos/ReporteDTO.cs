using System;

namespace Common.Objetos
{
    public class ReporteDTO
    {
        public DateTime fechaInicio { get; set; }
        public DateTime fechaFin { get; set; }
    }
}
