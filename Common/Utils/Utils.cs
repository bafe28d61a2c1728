/*
 * File and date helpers: ajuste reads environment variables with a fallback, and carpetaArchivo
 * and peticionFtp build a local folder and an FTP request from them. Product images are named
 * idProducto.jpg; guardarImagen copies a file into the local folder and subirImagenFtp uploads
 * from there, so the copy must come first. The date helpers work in whole calendar days.
 */
using Common.ValueObjects;
using Common.Objetos;
using System;
using System.IO;
using System.Net;

namespace Common.Utils
{
    public static class Utils
    {
        static string ajuste(string nombre, string porDefecto)
        {
            // Any set value wins; only an unset variable, which yields null, falls back to
            // porDefecto.
            return Environment.GetEnvironmentVariable(nombre) ?? porDefecto;
        }

        /// <summary>
        /// Carpeta local de un tipo de archivo: ajuste CARPETA_{TIPO}, si no, una carpeta temporal de esta máquina.
        /// </summary>
        public static string carpetaArchivo(ArchivoFTP archivo)
        {
            // Example: imagenPRODUCTO reads CARPETA_IMAGENPRODUCTO, else temp/pos/imagenPRODUCTO;
            // CreateDirectory does nothing if the folder exists, so callers can write straight
            // into it.
            string carpeta = ajuste("CARPETA_" + archivo.ToString().ToUpperInvariant(), Path.Combine(Path.GetTempPath(), "pos", archivo.ToString()));
            Directory.CreateDirectory(carpeta);
            return carpeta;
        }

        /// <summary>
        /// Petición al servidor FTP de los ajustes FTP_SERVIDOR, FTP_USUARIO, FTP_CONTRASENA y FTP_CARPETA (por defecto, esta máquina).
        /// </summary>
        static FtpWebRequest peticionFtp(string nombreArchivo, string metodo)
        {
            var peticion = (FtpWebRequest)WebRequest.Create(string.Format("ftp://{0}/{1}/{2}", ajuste("FTP_SERVIDOR", "localhost"), ajuste("FTP_CARPETA", "imagenes"), nombreArchivo));
            peticion.Method = metodo;
            peticion.Credentials = new NetworkCredential(ajuste("FTP_USUARIO", "pos"), ajuste("FTP_CONTRASENA", "pos"));
            peticion.UsePassive = true;
            return peticion;
        }

        public static bool guardarImagen(long idProducto, string direccionArchivo)
        {
            if (!File.Exists(direccionArchivo))
                return false;
            // Overwrites any earlier image and always names it idProducto.jpg, whatever the source
            // extension.
            File.Copy(direccionArchivo, Path.Combine(carpetaArchivo(ArchivoFTP.imagenPRODUCTO), idProducto + ".jpg"), true);
            return true;
        }

        public static bool isBetweenDateEqual(DateTime fecha, DateTime fechaInicio, DateTime fechaFin)
        {
            // Inclusive at both ends and compares dates only, so 23:59 on fechaFin still counts.
            return fecha.Date >= fechaInicio.Date && fecha.Date <= fechaFin.Date;
        }

        public static int numeroDiasEntreFechas(DateTime fechaInicio, DateTime fechaFin)
        {
            // Example: Monday 23:00 to Tuesday 01:00 gives 1; a fechaFin before fechaInicio gives
            // a negative count.
            return (fechaFin.Date - fechaInicio.Date).Days;
        }

        public static void obtenerArchivoSqlFtp(ArchivoFTP archivo, string nombreArchivo)
        {
            // GetResponse runs before File.Create, so a failed download throws before the local
            // file is created or truncated.
            using (var respuesta = peticionFtp(nombreArchivo, WebRequestMethods.Ftp.DownloadFile).GetResponse())
            using (var origen = respuesta.GetResponseStream())
            using (var destino = File.Create(Path.Combine(carpetaArchivo(archivo), nombreArchivo)))
                origen.CopyTo(destino);
        }

        /// <summary>
        /// Semana de nómina (de lunes a domingo) de la fecha: la fecha y los días hacia atrás hasta el lunes.
        /// </summary>
        public static ProcesoDiasPeriodoNomina periodoNominaCalcular(DateTime fecha)
        {
            // DayOfWeek counts Sunday as 0, and (d+6)%7 gives days since Monday: Wednesday (3)
            // yields -2, Sunday yields -6, Monday yields 0.
            return new ProcesoDiasPeriodoNomina { fecha = fecha.Date, atras = -(((int)fecha.DayOfWeek + 6) % 7) };
        }

        public static bool subirImagenFtp(long idProducto)
        {
            string nombreArchivo = idProducto + ".jpg";
            // Reads the copy guardarImagen left; returns false without contacting FTP if it is
            // missing.
            string local = Path.Combine(carpetaArchivo(ArchivoFTP.imagenPRODUCTO), nombreArchivo);
            if (!File.Exists(local))
                return false;
            var peticion = peticionFtp(nombreArchivo, WebRequestMethods.Ftp.UploadFile);
            // The request stream must be closed before GetResponse, so the upload completes.
            using (var destino = peticion.GetRequestStream())
            using (var origen = File.OpenRead(local))
                origen.CopyTo(destino);
            // Only these two FTP statuses count as success.
            using (var respuesta = (FtpWebResponse)peticion.GetResponse())
                return respuesta.StatusCode == FtpStatusCode.ClosingData || respuesta.StatusCode == FtpStatusCode.FileActionOK;
        }
    }
}
