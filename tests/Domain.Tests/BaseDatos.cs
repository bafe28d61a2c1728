using System;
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
        public static void preparar(params TipoConexion[] modosRemotos)
        {
            string web = Environment.GetEnvironmentVariable("CONEXION_PRUEBAS_WEB")
                ?? RepositorioBase.cadenaConexion(TipoConexion.LOCAL).Replace("Database=pos;", "Database=pos_web;");
            foreach (var modo in modosRemotos)
            {
                string ajuste = "CONEXION_" + modo.ToString().ToUpperInvariant();
                if (Environment.GetEnvironmentVariable(ajuste) == null)
                    Environment.SetEnvironmentVariable(ajuste, web);
            }
        }
    }
}
