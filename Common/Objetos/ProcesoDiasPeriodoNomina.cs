/*
 * Output of Utils.periodoNominaCalcular: a date and a zero-or-negative day offset.
 */
using System;
namespace Common.Objetos
{
    public class ProcesoDiasPeriodoNomina
    {
        public DateTime fecha { get; set; }
        public int atras { get; set; }
    }
}
