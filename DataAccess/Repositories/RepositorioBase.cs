using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Common.ValueObjects;
using Dapper;
using MySqlConnector;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Base de los repositorios: abre la conexión del modo pedido, consulta y ejecuta.
    /// </summary>
    public abstract class RepositorioBase
    {
        public static string cadenaConexion(TipoConexion tipoConexion)
        {
            return Environment.GetEnvironmentVariable("CONEXION_" + tipoConexion.ToString().ToUpperInvariant())
                ?? Environment.GetEnvironmentVariable("CONEXION")
                ?? "Server=localhost;Database=pos;User ID=pos;Password=pos";
        }

        protected IDbConnection conexion(TipoConexion tipoConexion)
        {
            var conexion = new MySqlConnection(cadenaConexion(tipoConexion));
            conexion.Open();
            return conexion;
        }

        protected List<T> consultar<T>(string sql, object parametros = null, TipoConexion tipoConexion = TipoConexion.LOCAL)
        {
            using (var db = conexion(tipoConexion))
                return db.Query<T>(sql, parametros).ToList();
        }

        protected T primero<T>(string sql, object parametros = null, TipoConexion tipoConexion = TipoConexion.LOCAL)
        {
            using (var db = conexion(tipoConexion))
                return db.QueryFirstOrDefault<T>(sql, parametros);
        }

        protected int ejecutar(string sql, object parametros = null, TipoConexion tipoConexion = TipoConexion.LOCAL)
        {
            using (var db = conexion(tipoConexion))
                return db.Execute(sql, parametros);
        }

        protected long insertar(string sql, object parametros = null, TipoConexion tipoConexion = TipoConexion.LOCAL)
        {
            using (var db = conexion(tipoConexion))
                return db.ExecuteScalar<long>(sql + "; SELECT LAST_INSERT_ID();", parametros);
        }

        protected DataTable tabla(string sql, object parametros = null, TipoConexion tipoConexion = TipoConexion.LOCAL)
        {
            var resultado = new DataTable();
            using (var db = conexion(tipoConexion))
            using (var lector = db.ExecuteReader(sql, parametros))
                resultado.Load(lector);
            return resultado;
        }
    }
}
