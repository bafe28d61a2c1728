/*
 * Reads colonia catalogs, single colonias and kilometre-range parameters, and adds or updates
 * colonias. Each call goes through the RepositorioBase methods on its own, with no state kept
 * between calls.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioColonia : RepositorioBase, IRepositorioColonia
    {
        public IEnumerable<CatalogoColonia> catalogo()
        {
            // Lists every colonia, whatever its status, sorted by description.
            return leer<CatalogoColonia>("SELECT idColonia, descripcion FROM Colonia ORDER BY descripcion");
        }

        public IEnumerable<CatalogoColonia> catalogo(long idMunicipio, bool esCombo)
        {
            // Unlike the parameterless overload, this keeps only colonias of the given municipio
            // whose estatus is 1.
            return leer<CatalogoColonia>(ConsultaCombo.sql("Colonia", "idMunicipio = @idMunicipio AND estatus = 1"), new { idMunicipio, esCombo });
        }

        public Colonia coloniaPorId(long idColonia, TipoConexion tipoConexion)
        {
            return leerPrimero<Colonia>("SELECT * FROM Colonia WHERE idColonia = @idColonia", new { idColonia }, tipoConexion);
        }

        public long entityAdd(Colonia colonia, TipoConexion tipoConexion)
        {
            return agregar(colonia, tipoConexion);
        }

        public long entityUpdate(Colonia colonia, TipoConexion tipoConexion)
        {
            return actualizar(colonia, tipoConexion);
        }

        /// <summary>
        /// Parámetros del rango de kilómetros en que cae la distancia dada.
        /// </summary>
        public ParametroColonia parametrosColonia(double kilometros, TipoConexion tipoConexion)
        {
            // BETWEEN includes both ends, so with ranges 0–5 and 5–10 a distance of 5 matches both
            // rows, and ORDER BY kilometrosInicial puts the 0–5 row first.
            return leerPrimero<ParametroColonia>("SELECT * FROM ParametroColonia WHERE @kilometros BETWEEN kilometrosInicial AND kilometrosFinal " +
                "ORDER BY kilometrosInicial", new { kilometros }, tipoConexion);
        }
    }
}
