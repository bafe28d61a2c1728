using Common.ValueObjects;
using Common.Objetos;
using System;

namespace Common.Utils
{
    public static class Utils
    {
        public static bool guardarImagen(long idProducto, string direccionArchivo)
        {
            throw new NotImplementedException();
        }

        public static bool isBetweenDateEqual(DateTime fecha, DateTime fechaInicio, DateTime fechaFin)
        {
            return fecha.Date >= fechaInicio.Date && fecha.Date <= fechaFin.Date;
        }

        public static int numeroDiasEntreFechas(DateTime fechaInicio, DateTime fechaFin)
        {
            return (fechaFin.Date - fechaInicio.Date).Days;
        }

        public static void obtenerArchivoSqlFtp(ArchivoFTP archivo, string nombreArchivo)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Semana de nómina (de lunes a domingo) de la fecha: la fecha y los días hacia atrás hasta el lunes.
        /// </summary>
        public static ProcesoDiasPeriodoNomina periodoNominaCalcular(DateTime fecha)
        {
            return new ProcesoDiasPeriodoNomina { fecha = fecha.Date, atras = -(((int)fecha.DayOfWeek + 6) % 7) };
        }

        public static bool subirImagenFtp(long idProducto)
        {
            throw new NotImplementedException();
        }
    }
}
