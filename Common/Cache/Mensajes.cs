/*
 * Holds message texts as static strings with public setters, plus alert, which writes "titulo:
 * mensaje" to standard error. For example, alert("x", "Error") prints "Error: x".
 */
using System;

namespace Common.Cache
{
    public static class Mensajes
    {
        /// <summary>
        /// Any code can replace these texts at run time, and every later reader in the process sees
        /// the new value.
        /// </summary>
        public static string ESPECIFICAR_USUARIO_PASSWORD { get; set; } = "Especifique el usuario y la contraseña";
        public static string ERROR_GENERAL_LOGIN { get; set; } = "Ocurrió un error al iniciar sesión:";
        public static string CONEXION { get; set; } = "No fue posible conectarse a la base de datos";
        public static string USUARIO_PASSWORD_INCORRECTO { get; set; } = "Usuario o contraseña incorrectos";
        public static string SIN_PERMISO { get; set; } = "El usuario no tiene el permiso";

        public static void alert(string mensaje, string titulo)
        {
            Console.Error.WriteLine(titulo + ": " + mensaje);
        }
    }
}
