/*
 * Process-wide static state: both string lists start empty, while username, sucursalActual and
 * VERSION_APP stay null until some caller assigns them.
 */
using Common.Entities;
using System.Collections.Generic;

namespace Common.Cache
{
    public static class UsuarioLoginCache
    {
        public static List<string> parametrosActivos { get; set; } = new List<string>();
        public static string username { get; set; }
        public static Sucursal sucursalActual { get; set; }
        public static string VERSION_APP { get; set; }
        public static List<string> listaMenuSiempreActivos { get; set; } = new List<string>();
    }
}
