using System;
using System.Collections.Generic;
using System.Linq;
using Common.Cache;
using Common.ValueObjects;
using DataAccess.Repositories;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Domain.Tests
{
    /// <summary>
    /// Apunta los modos remotos que se pidan a la segunda base de pruebas (la "web"), salvo que ya tengan su ajuste.
    /// </summary>
    public static class BaseDatos
    {
        /// <summary>
        /// Activa los parámetros generales dados mientras corre la acción y deja los que había.
        /// </summary>
        public static void conParametros(Action accion, params string[] parametros)
        {
            // The finally puts back this same list reference, so the added parameters end with the
            // action even when it throws.
            var antes = UsuarioLoginCache.parametrosActivos;
            UsuarioLoginCache.parametrosActivos = antes.Concat(parametros).ToList();
            try { accion(); }
            finally { UsuarioLoginCache.parametrosActivos = antes; }
        }

        public static void preparar(params TipoConexion[] modosRemotos)
        {
            // Without CONEXION_PRUEBAS_WEB, the local string is used with "Database=pos;" swapped
            // for "Database=pos_web;". If that text is absent, the local base itself is used.
            string web = Environment.GetEnvironmentVariable("CONEXION_PRUEBAS_WEB")
                ?? RepositorioBase.cadenaConexion(TipoConexion.LOCAL).Replace("Database=pos;", "Database=pos_web;");
            foreach (var modo in modosRemotos)
            {
                string ajuste = RepositorioBase.ajusteConexion(modo);
                if (Environment.GetEnvironmentVariable(ajuste) == null)
                    Environment.SetEnvironmentVariable(ajuste, web);
            }
        }
    }
}
