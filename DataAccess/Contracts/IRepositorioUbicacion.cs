/*
 * Declares Ubicacion storage: a catalog list (optionally for a combo), a full list, insert and
 * update returning a long id, lookup by id, and a check for an existing key within a branch.
 */
using System.Collections.Generic;
using Common.Entities;
using Common.ValueObjects;

namespace DataAccess.Contracts
{
    public interface IRepositorioUbicacion
    {
        IEnumerable<Ubicacion> catalogo(bool esCombo);
        long entityAdd(Ubicacion ubicacion, TipoConexion tipoConexion);
        IEnumerable<Ubicacion> entityList();
        long entityUpdate(Ubicacion ubicacion, TipoConexion tipoConexion);
        Ubicacion ubicacionPorId(long idUbicacion, TipoConexion tipoConexion);
        bool validarClaveExistente(string claveUbicacion, long idSucursal, TipoConexion tipoConexion);
    }
}
