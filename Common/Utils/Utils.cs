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
            throw new NotImplementedException();
        }

        public static int numeroDiasEntreFechas(DateTime fechaInicio, DateTime fechaFin)
        {
            throw new NotImplementedException();
        }

        public static void obtenerArchivoSqlFtp(ArchivoFTP archivo, string nombreArchivo)
        {
            throw new NotImplementedException();
        }

        public static ProcesoDiasPeriodoNomina periodoNominaCalcular(DateTime fecha)
        {
            throw new NotImplementedException();
        }

        public static bool subirImagenFtp(long idProducto)
        {
            throw new NotImplementedException();
        }
    }
}
