/*
 * Gives each repository connection handling and two mapping directions on top of Dapper. Every
 * helper opens its own MySQL connection for a single command and disposes it, so no transaction
 * spans two calls. Entity reads through leer map columns via asignar, while consultar and primero
 * use Dapper's own mapping. Writes through agregar and actualizar build parameters from the
 * table's real column list, cached per database and table. Both directions share propiedadDe,
 * anidadaDe and esSimple to match names without regard to case and to route idX columns to nested
 * entities.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Common.ValueObjects;
using Dapper;
using MySqlConnector;

namespace DataAccess.Repositories
{
    /// <summary>
    /// Base de los repositorios: abre la conexión del modo pedido, consulta y ejecuta.
    /// Las tablas llevan el nombre de la entidad y sus columnas el de sus propiedades;
    /// una entidad anidada se guarda como su columna id (idSucursal para sucursal).
    /// </summary>
    public abstract class RepositorioBase
    {
        static readonly ConcurrentDictionary<string, List<string>> columnasTabla = new ConcurrentDictionary<string, List<string>>();

        public static string cadenaConexion(TipoConexion tipoConexion)
        {
            // Order: the mode's own variable, then CONEXION for all modes, then a built-in local
            // default.
            return Environment.GetEnvironmentVariable(ajusteConexion(tipoConexion))
                ?? Environment.GetEnvironmentVariable("CONEXION")
                ?? "Server=localhost;Database=pos;User ID=pos;Password=pos";
        }

        /// <summary>
        /// Ajuste del modo: CONEXION_ y su nombre en mayúsculas; Nube es el mismo modo que CLOUD y lee CONEXION_CLOUD.
        /// </summary>
        public static string ajusteConexion(TipoConexion tipoConexion)
        {
            // For example, LOCAL reads CONEXION_LOCAL.
            return "CONEXION_" + (tipoConexion == TipoConexion.CLOUD ? "CLOUD" : tipoConexion.ToString().ToUpperInvariant());
        }

        protected IDbConnection conexion(TipoConexion tipoConexion)
        {
            // Opened here; the caller owns the connection and must dispose it.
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
            // LAST_INSERT_ID is per connection, so running it in the same command returns this
            // insert's generated id.
            using (var db = conexion(tipoConexion))
                return db.ExecuteScalar<long>(sql + "; SELECT LAST_INSERT_ID();", parametros);
        }

        protected DataTable tabla(string sql, object parametros = null, TipoConexion tipoConexion = TipoConexion.LOCAL)
        {
            var resultado = new DataTable();
            // Load copies every row before the reader and connection are disposed.
            using (var db = conexion(tipoConexion))
            using (var lector = db.ExecuteReader(sql, parametros))
                resultado.Load(lector);
            return resultado;
        }

        /// <summary>
        /// Lee filas como entidades: cada columna va a la propiedad de su nombre, y una columna idX
        /// sin propiedad propia va a la entidad anidada que tiene idX.
        /// </summary>
        protected List<T> leer<T>(string sql, object parametros = null, TipoConexion tipoConexion = TipoConexion.LOCAL) where T : new()
        {
            var lista = new List<T>();
            using (var db = conexion(tipoConexion))
            using (var lector = db.ExecuteReader(sql, parametros))
            {
                while (lector.Read())
                {
                    var entidad = new T();
                    // Null columns are skipped, so the property keeps whatever new T() gave it.
                    for (int i = 0; i < lector.FieldCount; i++)
                        if (!lector.IsDBNull(i))
                            asignar(entidad, lector.GetName(i), lector.GetValue(i));
                    lista.Add(entidad);
                }
            }
            return lista;
        }

        protected T leerPrimero<T>(string sql, object parametros = null, TipoConexion tipoConexion = TipoConexion.LOCAL) where T : new()
        {
            return leer<T>(sql, parametros, tipoConexion).FirstOrDefault();
        }

        /// <summary>
        /// Guarda la entidad en la tabla de su nombre (las columnas que la tabla tiene), le fija el id nuevo y lo regresa.
        /// Un id ya fijado se conserva (copia a otra base).
        /// </summary>
        protected long agregar(object entidad, TipoConexion tipoConexion, string nombreTabla = null)
        {
            // Callers pass nombreTabla when the class name differs from the table, e.g.
            // Comprobante40 into Comprobante.
            nombreTabla = nombreTabla ?? entidad.GetType().Name;
            string llave = "id" + nombreTabla;
            var valores = valoresColumnas(entidad, nombreTabla, tipoConexion);
            // An id of 0 (or null) is left out so the database assigns one; a nonzero id is
            // inserted as given.
            if (valores.ContainsKey(llave) && Convert.ToInt64(valores[llave]) == 0)
                valores.Remove(llave);
            // Only columns that both exist in the table and map to the entity are written; the
            // rest take their table defaults.
            long id = insertar(string.Format("INSERT INTO {0} ({1}) VALUES ({2})", nombreTabla,
                string.Join(", ", valores.Keys), string.Join(", ", valores.Keys.Select(c => "@" + c))),
                new DynamicParameters(valores), tipoConexion);
            // A kept id is returned instead of LAST_INSERT_ID.
            if (valores.ContainsKey(llave))
                id = Convert.ToInt64(valores[llave]);
            // ChangeType fits the long id to the property's type, such as int.
            var propiedad = entidad.GetType().GetProperty(llave);
            if (propiedad != null && propiedad.CanWrite)
                propiedad.SetValue(entidad, Convert.ChangeType(id, propiedad.PropertyType));
            return id;
        }

        /// <summary>
        /// Actualiza la fila de la entidad por su id; regresa el id, o 0 si ninguna fila coincidió.
        /// </summary>
        protected long actualizar(object entidad, TipoConexion tipoConexion, string nombreTabla = null)
        {
            nombreTabla = nombreTabla ?? entidad.GetType().Name;
            string llave = "id" + nombreTabla;
            var valores = valoresColumnas(entidad, nombreTabla, tipoConexion);
            // The key column must be among the mapped values, or this lookup throws
            // KeyNotFoundException.
            long id = Convert.ToInt64(valores[llave]);
            // The key is left out of SET and used only in WHERE; unmapped columns keep their
            // stored values.
            int filas = ejecutar(string.Format("UPDATE {0} SET {1} WHERE {2} = @{2}", nombreTabla,
                string.Join(", ", valores.Keys.Where(c => c != llave).Select(c => c + " = @" + c)), llave),
                new DynamicParameters(valores), tipoConexion);
            return filas > 0 ? id : 0;
        }

        List<string> columnas(string nombreTabla, TipoConexion tipoConexion)
        {
            string cadena = cadenaConexion(tipoConexion);
            // Cached for the life of the process, keyed by connection string and table so that two
            // databases are read separately; schema changes made later are not seen.
            return columnasTabla.GetOrAdd(cadena + "|" + nombreTabla, _ => consultar<string>(
                "SELECT COLUMN_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @nombreTabla",
                new { nombreTabla }, tipoConexion));
        }

        Dictionary<string, object> valoresColumnas(object entidad, string nombreTabla, TipoConexion tipoConexion)
        {
            var valores = new Dictionary<string, object>();
            foreach (var columna in columnas(nombreTabla, tipoConexion))
            {
                var propiedad = propiedadDe(entidad.GetType(), columna);
                // A column maps to a simple property of the same name, ignoring case.
                if (propiedad != null && esSimple(propiedad.PropertyType))
                    valores[columna] = valorColumna(propiedad.GetValue(entidad));
                else if (columna.StartsWith("id") && (propiedad = anidadaDe(entidad.GetType(), columna)) != null)
                {
                    var anidada = propiedad.GetValue(entidad);
                    // Otherwise an idX column takes the id of the nested entity, e.g. idSucursal
                    // from sucursal.idSucursal, or null when that entity is null; columns matching
                    // neither are omitted.
                    valores[columna] = anidada == null ? null : propiedadDe(anidada.GetType(), columna).GetValue(anidada);
                }
            }
            return valores;
        }

        static object valorColumna(object valor)
        {
            // Enums are stored as their int value.
            return valor != null && valor.GetType().IsEnum ? Convert.ToInt32(valor) : valor;
        }

        static PropertyInfo propiedadDe(Type tipo, string nombre)
        {
            return tipo.GetProperty(nombre, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        static PropertyInfo anidadaDe(Type tipo, string columnaId)
        {
            // First looks for a class property named like the column without its id prefix
            // (idSucursal gives sucursal), then for one whose type has that name; either way the
            // type must have the id property.
            return tipo.GetProperties().FirstOrDefault(p => !esSimple(p.PropertyType) && p.PropertyType.IsClass
                && columnaId.Substring(2).Equals(p.Name, StringComparison.OrdinalIgnoreCase) && propiedadDe(p.PropertyType, columnaId) != null)
                ?? tipo.GetProperties().FirstOrDefault(p => !esSimple(p.PropertyType) && p.PropertyType.IsClass
                && columnaId.Substring(2).Equals(p.PropertyType.Name, StringComparison.OrdinalIgnoreCase) && propiedadDe(p.PropertyType, columnaId) != null);
        }

        static bool esSimple(Type tipo)
        {
            // Nullable types count as their underlying type; other structs such as Guid or
            // TimeSpan are not simple.
            tipo = Nullable.GetUnderlyingType(tipo) ?? tipo;
            return tipo.IsPrimitive || tipo.IsEnum || tipo == typeof(string) || tipo == typeof(DateTime) || tipo == typeof(decimal);
        }

        static void asignar(object entidad, string columna, object valor)
        {
            var propiedad = propiedadDe(entidad.GetType(), columna);
            if (propiedad != null && propiedad.CanWrite && esSimple(propiedad.PropertyType))
            {
                var tipo = Nullable.GetUnderlyingType(propiedad.PropertyType) ?? propiedad.PropertyType;
                // Enum columns convert through Int64; other values use Convert.ChangeType, which
                // throws when the database type can't convert.
                propiedad.SetValue(entidad, tipo.IsEnum ? Enum.ToObject(tipo, Convert.ToInt64(valor)) : Convert.ChangeType(valor, tipo));
            }
            else if (columna.StartsWith("id") && (propiedad = anidadaDe(entidad.GetType(), columna)) != null)
            {
                // An existing nested object is reused so fields already set on it are kept; a
                // missing one needs a parameterless constructor.
                var anidada = propiedad.GetValue(entidad) ?? Activator.CreateInstance(propiedad.PropertyType);
                asignar(anidada, columna, valor);
                propiedad.SetValue(entidad, anidada);
            }
        }
    }
}
