/*
 * Declares read-only Estado access: an unfiltered catalog, a catalog by pais with esCombo, and a
 * lookup by id, none of them taking a TipoConexion.
 */
using System.Collections.Generic;
using Common.Catalogs;
using Common.Entities;

namespace DataAccess.Contracts
{
    public interface IRepositorioEstado
    {
        IEnumerable<CatalogoEstado> catalogo();
        IEnumerable<CatalogoEstado> catalogo(long idPais, bool esCombo);
        Estado estadoPorId(long idEstado);
    }
}
