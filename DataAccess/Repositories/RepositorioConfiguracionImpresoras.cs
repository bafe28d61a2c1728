/*
 * Stores which printer each machine uses for each print element, with hand-written SQL because the
 * entity's key, idConfiguracion, differs from the column idConfiguracionImpresoras. Reads alias
 * the column to the property, and writes bind the property to the column.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;
using System.Collections.Generic;

namespace DataAccess.Repositories
{
    /// <summary>
    /// La llave de la entidad es idConfiguracion; la de la tabla, idConfiguracionImpresoras.
    /// </summary>
    public class RepositorioConfiguracionImpresoras : RepositorioBase, IRepositorioConfiguracionImpresoras
    {
        /// <summary>
        /// Both the id and the element must match; returns true when at least one row was deleted.
        /// </summary>
        public bool eliminiarImpresora(long idConfiguracion, string elementoImpresion)
        {
            return ejecutar("DELETE FROM ConfiguracionImpresoras WHERE idConfiguracionImpresoras = @idConfiguracion AND elementoImpresion = @elementoImpresion",
                new { idConfiguracion, elementoImpresion }) > 0;
        }

        public long entityAdd(ConfiguracionImpresoras configuracionImpresoras, TipoConexion tipoConexion)
        {
            // The id from insertar is written back onto the entity and then returned, so the
            // caller's object carries its new key.
            configuracionImpresoras.idConfiguracion = insertar("INSERT INTO ConfiguracionImpresoras (nombreEquipo, elementoImpresion, impresora)"
                + " VALUES (@nombreEquipo, @elementoImpresion, @impresora)", configuracionImpresoras, tipoConexion);
            return configuracionImpresoras.idConfiguracion;
        }

        public long entityUpdate(ConfiguracionImpresoras configuracionImpresoras, TipoConexion tipoConexion)
        {
            // Returns the entity's id when a row was affected and 0 otherwise.
            return ejecutar("UPDATE ConfiguracionImpresoras SET nombreEquipo = @nombreEquipo, elementoImpresion = @elementoImpresion, impresora = @impresora"
                + " WHERE idConfiguracionImpresoras = @idConfiguracion", configuracionImpresoras, tipoConexion) > 0 ? configuracionImpresoras.idConfiguracion : 0;
        }

        public IEnumerable<ConfiguracionImpresoras> impresorasEquipo(string nombreEquipo)
        {
            // The alias fills idConfiguracion, the same property the insert and update bind.
            return consultar<ConfiguracionImpresoras>("SELECT idConfiguracionImpresoras AS idConfiguracion, nombreEquipo, elementoImpresion, impresora"
                + " FROM ConfiguracionImpresoras WHERE nombreEquipo = @nombreEquipo ORDER BY elementoImpresion", new { nombreEquipo });
        }
    }
}
