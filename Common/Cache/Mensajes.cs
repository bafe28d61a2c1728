using System;

namespace Common.Cache
{
    public static class Mensajes
    {
        public static string ESPECIFICAR_USUARIO_PASSWORD { get; set; }
        public static string ERROR_GENERAL_LOGIN { get; set; }
        public static string CONEXION { get; set; }

        public static void alert(string v1, string v2)
        {
            throw new NotImplementedException();
        }
    }
}
