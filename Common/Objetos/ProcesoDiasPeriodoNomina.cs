using System;
namespace Common.Objetos
{
    public class ProcesoDiasPeriodoNomina
    {
        public DateTime fecha { get; set; }
        public string atras { get; set; }
    }
}
