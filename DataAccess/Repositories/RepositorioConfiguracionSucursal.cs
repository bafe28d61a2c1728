/*
 * Adds and updates per-sucursal settings, and reads one setting by code and sucursal through the
 * base methods.
 */
using Common.Entities;
using Common.ValueObjects;
using DataAccess.Contracts;

namespace DataAccess.Repositories
{
    public class RepositorioConfiguracionSucursal : RepositorioBase, IRepositorioConfiguracionSucursal
    {
        public long entityAdd(ConfiguracionSucursal configuracionSucursal, TipoConexion tipoConexion)
        {
            return agregar(configuracionSucursal, tipoConexion);
        }

        public long entityUpdate(ConfiguracionSucursal configuracionSucursal, TipoConexion tipoConexion)
        {
            return actualizar(configuracionSucursal, tipoConexion);
        }

        public ConfiguracionSucursal obtenerConfiguracionPorId(string codigo, long idSucursal)
        {
            // The lookup needs both codigo and idSucursal; a code alone does not identify a row.
            return leerPrimero<ConfiguracionSucursal>("SELECT * FROM ConfiguracionSucursal WHERE codigo = @codigo AND idSucursal = @idSucursal",
                new { codigo, idSucursal });
        }
    }
}
