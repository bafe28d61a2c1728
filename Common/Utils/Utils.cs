using Common.Objetos;
using System;

namespace Common.Utils
{
    public class Utils
    {
        internal static bool guardarImagen(long idProducto, string direccionArchivo)
        {
            throw new NotImplementedException();
        }

        internal static bool isBetweenDateEqual(DateTime fechaFin, object inicioOmision, object finOmision)
        {
            throw new NotImplementedException();
        }

        internal static int numeroDiasEntreFechas(object fechaInicio, object fechaReincorporacion)
        {
            throw new NotImplementedException();
        }

        internal static void obtenerArchivoSqlFtp(object imagenPRODUCTO, string v)
        {
            throw new NotImplementedException();
        }

        internal static ProcesoDiasPeriodoNomina periodoNominaCalcular(object fechaReincorporacion)
        {
            throw new NotImplementedException();
        }

        internal static bool subirImagenFtp(long idProducto)
        {
            throw new NotImplementedException();
        }
    }
}
